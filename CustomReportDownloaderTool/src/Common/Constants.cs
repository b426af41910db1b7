/*
 * Shared constants: an empty string, and the prerequisite result that counts as success.
 */
using CustomReportDownloaderTool.BLL.ReportDownloadHelper;

namespace CustomReportDownloaderTool.Common
{
    public static class Constants
    {
        public const string EMPTY_STRING = "";
        public const PrerequisiteManager.GetReportFileNameStartRet SUCCESSFUL_OPERATION = PrerequisiteManager.GetReportFileNameStartRet.OK;
    }
}
