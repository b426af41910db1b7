/*
 * Monthly schedule made of a day of the month and a start time, which is serialized as whole
 * minutes through a private data member.
 */
using System;
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    /// <summary>
    /// https://datacontractserializer.codeplex.com/workitem/6609 is our problem...
    /// </summary>
    [DataContract]
    public class ReportDownloadScheduleMonthly : ReportDownloadScheduleBase {

        /// <summary>
        /// Serialized as is; this class makes no range check on it.
        /// </summary>
        [DataMember]
        public int DayOfMonth { get; set; }

        [IgnoreDataMember]
        public TimeSpan StartTime { get; set; }

        [DataMember]
        private int StartTimeInMinutes {
            get {
                // Truncates like the daily schedule: 23:59:30 is 1439.5 minutes, stored as 1439.
                return (int)StartTime.TotalMinutes;
            }
            set {
                StartTime = TimeSpan.FromMinutes(value);
            }
        }        
    }
}
