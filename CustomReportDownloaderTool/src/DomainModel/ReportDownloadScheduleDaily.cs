/*
 * Daily schedule that uses a TimeSpan start time in code but is serialized as a whole number of
 * minutes through a private data member.
 */
using System;
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    /// <summary>
    /// https://datacontractserializer.codeplex.com/workitem/6609 is our problem...
    /// </summary>
    [DataContract]
    public class ReportDownloadScheduleDaily : ReportDownloadScheduleBase {

        [IgnoreDataMember]
        public TimeSpan StartTime { get; set; }

        [DataMember]
        private int StartTimeInMinutes {
            get {
                // The cast drops fractions: 08:30:45 is 510.75 minutes, stored as 510, so seconds
                // are lost on a round trip.
                return (int)StartTime.TotalMinutes;
            }
            set {
                // On deserialization this rebuilds StartTime, e.g. 510 gives 08:30:00.
                StartTime = TimeSpan.FromMinutes(value);
            }
        }        
    }
}
