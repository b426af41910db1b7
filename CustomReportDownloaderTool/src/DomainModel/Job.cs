/*
 * Describes one report download job as a data contract: which report to fetch, where and under
 * what name to write it, the covered interval, the run schedule, which workers or groups to
 * include, and how to split or compress the result. This is the type JobManager reads from and
 * writes to the XML files.
 */
using System;
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    [DataContract]
    public class Job {

        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ReportOutputPath { get; set; }
        [DataMember]
        public string ReportFileName { get; set; }
        [DataMember]
        public ReportFileNameType ReportFileNameType { get; set; }
        [DataMember]
        public int ReportDefinitionId { get; set; }
        [DataMember]
        public int FavoriteReportId { get; set; }
        [DataMember]
        public string SheetName { get; set; }
        [DataMember]
        public ReportInterval ReportInterval { get; set; }
        /// <summary>
        /// Declared as the base type; the actual schedule subclass is resolved through the
        /// KnownType list on ReportDownloadScheduleBase.
        /// </summary>
        [DataMember]
        public ReportDownloadScheduleBase ReportDownloadSchedule { get; set; }
        [DataMember]
        public int[] ReportWorkerIds { get; set; }
        [DataMember]
        public int[] ReportWorkerGroupIds { get; set; }
        [DataMember]
        public int ReportMinimalTimeForIdleStatusInSec { get; set; }
        [DataMember]
        public int? UserLimitPerRequest { get; set; }
        [DataMember]
        public bool IsServerSideCompressionRequired { get; set; }
        [DataMember]
        public ReportDownloadResultSplitType ReportDownloadResultSplitType { get; set; }
        /// <summary>
        /// Computed from FavoriteReportId and not a DataMember, so it is never written to XML. Any
        /// nonzero id marks the job as a favorite report.
        /// </summary>
        public bool IsFavouriteReport => this.FavoriteReportId != 0;

        [OnDeserialized]
        void OnDeserialized(StreamingContext c) {
            // Files that omit UserLimitPerRequest load with 0 rather than null, so deserialized
            // jobs always carry a value.
            if (!this.UserLimitPerRequest.HasValue) {
                this.UserLimitPerRequest = 0;
            }
        }
    }
}
