/*
 * Statuses a report download can take: the in-progress steps, then success, a manual cancel, and
 * the failures that end a download.
 */
namespace CustomReportDownloaderTool.DomainModel
{
    public enum ReportDownloadStatus
    {
        /// <summary>
        /// Value zero, so an unset status reads as this one.
        /// </summary>
        ReportExecutionStarted,
        DownloadInProgress,
        DecompressionInProgress,
        DeserializationInProgress,
        CsvCreateInProgress,
        DownloadSucceeded,
        ManuallyCancelled,
        FailedRetryGetReport,
        FailedGetReport10Times,
        DeserializationFailed,
        GetReportPreRequisitesFailed,
        GetReportIntervalsFailed,
        GetFilePathFailed,
        GetUsersFailed,
        FailedToDeleteReportFile,
        CreateCsvFromReportFailed,
        SaveFileToDiskFailed,
        SheetDoesNotExist
    }
}
