/*
 * Weekly schedule that runs on a set of weekdays at one time of day. Days are persisted as bytes 1
 * to 7 (Sunday to Saturday) in StartDayOfWeeks, and StartDays converts between those bytes and
 * DayOfWeek in both directions. The time of day is persisted as whole minutes through
 * StartTimeInMinutes, while StartTime is the working value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    [DataContract]
    public class ReportDownloadScheduleWeekly : ReportDownloadScheduleBase {
        /// <summary>
        /// A private backing store that is still serialized, because DataMember also applies to
        /// non-public members. Each byte is the DayOfWeek value plus one.
        /// </summary>
        [DataMember]
        byte[] StartDayOfWeeks { get; set; }

        /// <summary>
        /// Also a DataMember, so the days are written both as bytes and as a list. On reading, this
        /// setter rebuilds StartDayOfWeeks from the list.
        /// </summary>
        [DataMember]
        public List<DayOfWeek> StartDays {
            get {
                // A new list is built on every read, so changing the returned list does not change
                // the schedule; assign StartDays to change it.
                var startDays = new List<DayOfWeek>();
                foreach (var startDayOfWeek in this.StartDayOfWeeks) {
                    switch (startDayOfWeek) {
                        case 1:
                            startDays.Add(DayOfWeek.Sunday);
                            break;
                        case 2:
                            startDays.Add(DayOfWeek.Monday);
                            break;
                        case 3:
                            startDays.Add(DayOfWeek.Tuesday);
                            break;
                        case 4:
                            startDays.Add(DayOfWeek.Wednesday);
                            break;
                        case 5:
                            startDays.Add(DayOfWeek.Thursday);
                            break;
                        case 6:
                            startDays.Add(DayOfWeek.Friday);
                            break;
                        case 7:
                            startDays.Add(DayOfWeek.Saturday);
                            break;
                        default:
                            // Any byte outside 1 to 7, such as a stored 0 or 8, makes the getter
                            // throw.
                            throw new Exception("Invalid dayofweek, item:" + startDayOfWeek.ToString());

                    }
                }
                return startDays;
            } set {
                var startDayOfWeeks = new List<byte>();
                // For example, Monday (enum value 1) is stored as 2. A value outside the seven
                // named days adds nothing, and duplicates are kept as given.
                foreach (var startDay in value) {
                    switch (startDay) {
                        case DayOfWeek.Sunday:
                            startDayOfWeeks.Add(1);
                            break;
                        case DayOfWeek.Monday:
                            startDayOfWeeks.Add(2);
                            break;
                        case DayOfWeek.Tuesday:
                            startDayOfWeeks.Add(3);
                            break;
                        case DayOfWeek.Wednesday:
                            startDayOfWeeks.Add(4);
                            break;
                        case DayOfWeek.Thursday:
                            startDayOfWeeks.Add(5);
                            break;
                        case DayOfWeek.Friday:
                            startDayOfWeeks.Add(6);
                            break;
                        case DayOfWeek.Saturday:
                            startDayOfWeeks.Add(7);
                            break;
                    }
                }
                // Replaces the whole array rather than merging with earlier days.
                this.StartDayOfWeeks = startDayOfWeeks.ToArray();
            }
        }
        [IgnoreDataMember]
        public TimeSpan StartTime { get; set; }

        [DataMember]
        int StartTimeInMinutes {
            get {
                // The cast truncates: 08:30:45 is stored as 510 and reloads as 08:30:00.
                return (int)StartTime.TotalMinutes;
            }
            set {
                StartTime = TimeSpan.FromMinutes(value);
            }
        }
    }
}
