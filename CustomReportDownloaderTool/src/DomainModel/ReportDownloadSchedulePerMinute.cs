/*
 * Schedule with one serialized value, a start interval in minutes.
 */
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    /// <summary>
    /// https://datacontractserializer.codeplex.com/workitem/6609 is our problem...
    /// </summary>
    [DataContract]
    public class ReportDownloadSchedulePerMinute : ReportDownloadScheduleBase {

        /// <summary>
        /// This class does no check for zero or negative values.
        /// </summary>
        [DataMember]
        public int StartIntervalInMinutes { get; set; }
        
    }
}
