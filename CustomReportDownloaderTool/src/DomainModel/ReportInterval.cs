/*
 * Time range a report covers: an interval type plus an optional day count and optional custom
 * start and end dates, each null when unset.
 */
using System;
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    [DataContract]
    public class ReportInterval {
        [DataMember]
        public ReportIntervalType Type { get; set; }
        [DataMember]
        public int? PreviousDaysAmount { get; set; }
        [DataMember]
        public DateTime? CustomStartDay { get; set; }
        [DataMember]
        public DateTime? CustomEndDay { get; set; }
    }
}
