/*
 * Base schedule type whose KnownType attributes let the data contract serializer round-trip the
 * per-minute, daily, weekly and monthly subclasses.
 */
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel {
    [DataContractAttribute]
    [KnownType(typeof(ReportDownloadSchedulePerMinute))]
    [KnownType(typeof(ReportDownloadScheduleDaily))]
    [KnownType(typeof(ReportDownloadScheduleWeekly))]
    [KnownType(typeof(ReportDownloadScheduleMonthly))]
    public class ReportDownloadScheduleBase {
        public ReportDownloadScheduleBase() {
        }
    }
}
