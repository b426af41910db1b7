/*
 * Byte-backed choice of whether downloaded report results stay whole or are split daily.
 */
using System.Runtime.Serialization;

namespace CustomReportDownloaderTool.DomainModel
{
    public enum ReportDownloadResultSplitType : byte
    {
        [EnumMember(Value = "None")]
        None = 0,

        [EnumMember(Value = "Daily")]
        Daily
    }
}
