/*
 * Drives one job's report download: it resolves the file name prefix, splits the configured period
 * into intervals, and for each interval deletes the old file and fetches the report from the REST
 * service once per batch of worker ids, writing the chosen sheet as CSV rows and any additional
 * sheets beside it. Progress and failures go out through one event handler as ReportDownloadStatus
 * values. The fields _isSheetFound, _isHeaderAdded and the iteration counters carry state between
 * these steps, and Stop cancels the shared token and aborts the request held in
 * _currentHttpRequest, which the retry loop and the download step both check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using CustomReportDownloaderTool.BLL.ReportDownloadHelper;
using CustomReportDownloaderTool.Common;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.CalvaTro;
using GenericFramework;
using SharedBLL;

namespace CustomReportDownloaderTool.BLL
{
    public class ReportDownloader
    {
        private readonly Job _config;
        private Guid _authCode;
        private string _apiUrl;
        private string _restApiAddress;
        /// <summary>
        /// Holds the request last assigned by the API helper so Stop and GetDataCollectorReport can
        /// abort it; Stop clears it, while a finished download leaves it in place.
        /// </summary>
        private HttpWebRequest _currentHttpRequest;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// _maxIteration is the batch count of the current interval and _currentIteration the
        /// zero-based index of the batch in progress; both travel with events raised with
        /// includeIterationData.
        /// </summary>
        private int? _maxIteration;
        private int? _currentIteration;
        /// <summary>
        /// Set by CanFindRequiredSheet and reset per interval; _isHeaderAdded tells the CSV step
        /// whether this interval's file already has its header row.
        /// </summary>
        private bool _isSheetFound;
        private bool _isHeaderAdded;

        private event EventHandler<ReportDownloadEventArgs> _reportDownloadEventHandler;

        #region ctor, public methods
        /// <summary>
        /// Appends the endpoint name to the REST base, adding a slash if missing, so a base ending
        /// in api becomes api/GetBSONReport, or api/GetBSONFavoriteReport for a favourite report. A
        /// blank base is stored unchanged and makes Start return at once.
        /// </summary>
        public ReportDownloader(Guid authCode, string apiUrl, string restApiUrl, Job paramConfig, CancellationTokenSource cancellationTokenSource, EventHandler<ReportDownloadEventArgs> updateProgressBarMethod)
        {
            _authCode = authCode;
            _apiUrl = apiUrl;
            _config = paramConfig;
            if (!String.IsNullOrWhiteSpace(restApiUrl))
            {
                if (!restApiUrl.EndsWith("/"))
                {
                    restApiUrl += "/";
                }

                if (paramConfig.IsFavouriteReport)
                    restApiUrl += "GetBSONFavoriteReport";
                else
                    restApiUrl += "GetBSONReport";
            }
            _restApiAddress = restApiUrl;
            _cancellationTokenSource = cancellationTokenSource;
            if (updateProgressBarMethod != null)
                _reportDownloadEventHandler += updateProgressBarMethod;
        }

        /// <summary>
        /// Returns without raising any event when the REST address is blank; a failure to get the
        /// file name prefix has already raised its own event.
        /// </summary>
        public void Start()
        {
            LogUtils.Log("", "DownloadAndSaveReport started");

            if (String.IsNullOrWhiteSpace(_restApiAddress))
            {
                LogUtils.Log("", "DownloadAndSaveReport failed, rest api url is null or whitespace", LogUtils.LogLevel.ERROR);
                return;
            }

            string fileNameStart;
            if (!TryGetReportFileNameStart(out fileNameStart))
            {
                return;
            }

            ValidateThenDownloadAndStoreReport(fileNameStart);

            LogUtils.Log("", "DownloadAndSaveReport ended");
        }

        /// <summary>
        /// Any failed step returns at once, skipping the remaining intervals and the final success
        /// event; each failing helper has already raised its own status.
        /// </summary>
        private void ValidateThenDownloadAndStoreReport(string fileNameStart)
        {
            var reportIntervals = ReportDownloadHelper.DateHelper.GetStartEndDays(_config);
            if (reportIntervals == null)
            {
                return;
            }
            foreach (var reportIntervalDay in reportIntervals)
            {
                string filePath;
                if (!TryGetFilePath(fileNameStart, reportIntervalDay.Key, reportIntervalDay.Value, out filePath))
                {
                    return;
                }

                // Clearing the old file first matters because every batch of this interval writes
                // into this one path, so a rerun must not start from earlier content.
                if (!TryDeleteAlreadyExistingFile(filePath))
                {
                    return;
                }

                // The batches are fetched again for every interval, and _maxIteration is reset to
                // the batch count each time. Each interval file gets its own header, and each
                // interval reports its own missing sheet.
                _isHeaderAdded = false;
                _isSheetFound = false;
                List<List<int>> userIdList;
                if (!GetWorkIdLists(out userIdList))
                {
                    return;
                }

                // With zero batches the loop does nothing and the interval ends as a missing
                // sheet.
                for (int i = 0; i < userIdList.Count; i++)
                {
                    // Batches of one interval all append into the same file; only the first batch
                    // with the sheet writes the header row.
                    _currentIteration = i;
                    //we need umbrella starts end time per umbrella, because if not we get every day report of the employee, if more one branch is defined 
                    if (!DownloadAndStoreReport(reportIntervalDay.Key, reportIntervalDay.Value, filePath, userIdList[i]))
                    {
                        return;
                    }
                    // Set once a batch of this interval found the sheet and wrote the header, so
                    // later batches of this interval skip it.
                    _isHeaderAdded = _isSheetFound;
                }

                if (!_isSheetFound)
                {
                    LogUtils.Log("", "DownloadAndSaveReport sheet does not exits with name: " + _config.SheetName);
                    RaiseEvent(ReportDownloadStatus.SheetDoesNotExist, 1, false);
                }
            }

            // Reflects only the last interval, since _isSheetFound is reset per interval; earlier
            // intervals without the sheet have already raised SheetDoesNotExist.
            if (_isSheetFound)
                RaiseEvent(ReportDownloadStatus.DownloadSucceeded, 1, false);
        }

        /// <summary>
        /// Cancels before aborting, so the exception from the aborted request reaches
        /// GetDataCollectorReport with cancellation already requested; it is then not logged as an
        /// error and the result is Cancelled rather than a retry.
        /// </summary>
        public void Stop()
        {
            _cancellationTokenSource.Cancel();
            if (_currentHttpRequest != null)
            {
                _currentHttpRequest.Abort();
                _currentHttpRequest = null;
            }
        }
        #endregion

        #region download, save
        /// <summary>
        /// OK and DeserializationFailed end the retry loop, Cancelled stops the run, and
        /// GetReportFromRestApiFailed is the only result that is retried.
        /// </summary>
        private enum GetDataCollectorReportRet { OK, Cancelled, GetReportFromRestApiFailed, DeserializationFailed };

        /// <summary>
        /// True means carry on with the next batch: a missing sheet returns true so other batches
        /// can still supply it, while a failed download, CSV build or save returns false and ends
        /// the whole run. Additional sheets are written after the main CSV and their outcome does
        /// not change the result.
        /// </summary>
        private bool DownloadAndStoreReport(DateTime reportStartDay, DateTime reportEndDay, string filePath, List<int> workerIds)
        {
            DataCollectorReport report;
            if (!IsReportDownloadSuccessful(reportStartDay, reportEndDay, workerIds, out report))
            {
                return false;
            }

            DataTable mainTable;
            if (!CanFindRequiredSheet(report, out mainTable))
            {
                return true;
            }

            List<string> rows;
            if (!TryCreateCsvFromReport(mainTable, out rows))
            {
                return false;
            }
            if (!TrySaveFileToDisk(rows, filePath))
            {
                return false;
            }

            AdditionalSheetContentHelper.SaveAdditionalSheetContentToDisk(report, filePath);

            return true;
        }

        private bool IsReportDownloadSuccessful(DateTime reportStartDay, DateTime reportEndDay, List<int> workerIds, out DataCollectorReport report)
        {
            report = null;
            int tryCount = 0;
            bool isSuccessful = false;
            // The interval bounds are local times, converted to UTC once before the retries so
            // every attempt asks for the same range.
            DateTime utcStartDate = TimeZoneHelper.LocalToUtcDate(reportStartDay, TimeZoneInfo.Local);
            DateTime utcEndDate = TimeZoneHelper.LocalToUtcDate(reportEndDay, TimeZoneInfo.Local);
            var retryWait = TimeSpan.FromSeconds(60);

            // At most 10 attempts, each failure followed by a 60 second wait, so a dead service
            // blocks this thread for about 10 minutes before giving up.
            while (!isSuccessful && tryCount < 10)
            {
                ++tryCount;
                // Checked at the top of each attempt, so a Stop that arrived during the previous
                // retry wait ends the loop here.
                if (_cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
                {
                    RaiseEvent(ReportDownloadStatus.ManuallyCancelled, 100, false);
                    return false;
                }

                var result = GetDataCollectorReport(utcStartDate, utcEndDate, workerIds, out report);
                if (result == GetDataCollectorReportRet.OK)
                {
                    isSuccessful = true;
                }
                // A payload that arrived but could not be read is not retried; its event was
                // raised during deserialization, so FailedGetReport10Times is skipped.
                if (result == GetDataCollectorReportRet.DeserializationFailed)
                {
                    return false; // deserialization failed, give up
                }
                if (result == GetDataCollectorReportRet.Cancelled || (_cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested))
                {
                    RaiseEvent(ReportDownloadStatus.ManuallyCancelled, 100, false);
                    return false;
                }

                if (result != GetDataCollectorReportRet.OK)
                {
                    RaiseEvent(ReportDownloadStatus.FailedRetryGetReport, tryCount, true);
                    // A stop ends the wait at once.
                    (_cancellationTokenSource?.Token ?? CancellationToken.None).WaitHandle.WaitOne(retryWait);
                }

                LogUtils.Log("", $"TryGetDataCollectorReport try count: {tryCount}, isSuccessful: {isSuccessful}");
            }
            // Reached after 10 failed attempts, the last of which has also waited out its retry
            // delay.
            if (!isSuccessful || report == null)
            {
                LogUtils.Log("", "Failed to download report, tried 10 times", LogUtils.LogLevel.ERROR);
                RaiseEvent(ReportDownloadStatus.FailedGetReport10Times, tryCount, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the configured sheet name exactly and takes the first such table. Success sets
        /// _isSheetFound, which nothing here clears; the interval loop resets it.
        /// </summary>
        private bool CanFindRequiredSheet(DataCollectorReport report, out DataTable mainTable)
        {
            mainTable = report.ResultSet.Tables.FirstOrDefault(t => t.TableName == _config.SheetName);
            if (mainTable == null)
            {
                LogUtils.Log("", "Could not find the following sheetname: " + _config.SheetName);
                return false;
            }
            _isSheetFound = true;
            return true;
        }

        /// <summary>
        /// Exceptions from the API call are swallowed and leave a null byte array, which becomes
        /// GetReportFromRestApiFailed and a retry. An exception from gzip decompression is not
        /// caught in this method.
        /// </summary>
        private GetDataCollectorReportRet GetDataCollectorReport(DateTime utcStartDate, DateTime utcEndDate, List<int> workerIds, out DataCollectorReport report)
        {
            report = null;

            RaiseEvent(ReportDownloadStatus.ReportExecutionStarted, 100, true);

            ReportDownloadHelper.Other.LogMemory();
            byte[] reportArray = null;
            try
            {
                // _currentHttpRequest is passed by ref, so the request the helper assigns there is
                // the one Stop and the abort below act on; RaiseUpdateProgressEvent reports the
                // download percentage.
                reportArray = ApiDownloadHelper.GetReportFromRestApi(ref _currentHttpRequest, _authCode, _config, _restApiAddress, utcStartDate, utcEndDate, workerIds, RaiseUpdateProgressEvent);
            }
            catch (Exception e)
            {
                if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                {
                    LogUtils.Log("", "GetDataCollectorReport failed, exception: " + e, LogUtils.LogLevel.ERROR);
                }
            }

            // Aborted after every call, successful or not, so no request from this attempt stays
            // open; the field itself is not cleared here.
            if (_currentHttpRequest != null)
            {
                _currentHttpRequest.Abort();
            }
            // Cancellation is checked before the null payload so that a stop during download ends
            // the run instead of being retried as a failure.
            if (_cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
            {
                LogUtils.Log("", "GetDataCollectorReport failed, IsCancellationRequested: " + _cancellationTokenSource.IsCancellationRequested.ToString());
                return GetDataCollectorReportRet.Cancelled;
            }

            if (reportArray == null)
            {
                LogUtils.Log("", "GetDataCollectorReport failed, reportArray is null");
                return GetDataCollectorReportRet.GetReportFromRestApiFailed;
            }

            // The payload is gunzipped only when the job says the server compresses it; otherwise
            // the bytes go straight to BSON deserialization.
            if (_config.IsServerSideCompressionRequired)
            {
                reportArray = GetDecompressedArray(reportArray);
            }

            if(!TryDeserializeReportArray(reportArray, out report))
            {
                return GetDataCollectorReportRet.DeserializationFailed;
            }

            return GetDataCollectorReportRet.OK;
        }
        #endregion

        #region saveHelperMethods
        private bool TryGetFilePath(string fileNameStart, DateTime startDate, DateTime endDate, out string filePath)
        {
            if (!ReportDownloadHelper.Other.TryGetFilePath(_config, fileNameStart, startDate, endDate, out filePath))
            {
                RaiseEvent(ReportDownloadStatus.GetFilePathFailed, 0, false);
                return false;
            }
            return true;
        }

        private bool TryDeleteAlreadyExistingFile(string filePath)
        {
            if (!FileHelper.TryDeleteAlreadyExistingFile(filePath))
            {
                RaiseEvent(ReportDownloadStatus.FailedToDeleteReportFile, 0, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each inner list is one batch of worker ids and becomes one request; _maxIteration is set
        /// to the batch count for progress events.
        /// </summary>
        private bool GetWorkIdLists(out List<List<int>> userIdList)
        {
            // A favourite report runs over its own users, so it is fetched once, not per batch.
            if (_config.IsFavouriteReport)
            {
                // A single empty batch makes the download loop run exactly once.
                userIdList = new List<List<int>> { new List<int>() };
                _maxIteration = 1;
                return true;
            }
            if (!ReportDownloadHelper.OrganizationHierarchyHelper.GetWorkIdLists(_authCode, _apiUrl, _config, out userIdList))
            {
                RaiseEvent(ReportDownloadStatus.GetUsersFailed, 1, false);
                return false;
            }

            _maxIteration = userIdList.Count;

            return true;
        }

        private bool TryGetReportFileNameStart(out string fileNameStart)
        {
            if (ReportDownloadHelper.PrerequisiteManager.GetReportFileNameStart(_authCode, _apiUrl, _config, out fileNameStart) != Constants.SUCCESSFUL_OPERATION)
            {
                RaiseEvent(ReportDownloadStatus.GetReportPreRequisitesFailed, 0, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises the in-progress event first and CreateCsvFromReportFailed on failure;
        /// _isHeaderAdded is passed so the helper knows whether this interval's file already has a
        /// header.
        /// </summary>
        private bool TryCreateCsvFromReport(DataTable table, out List<string> rows)
        {
            RaiseEvent(ReportDownloadStatus.CsvCreateInProgress, 100, true);

            if (!ReportDownloadHelper.ExcelHelper.TryCreateCsvFromReport(table, out rows, _isHeaderAdded))
            {
                RaiseEvent(ReportDownloadStatus.CreateCsvFromReportFailed, 0, true);
                return false;
            }
            ReportDownloadHelper.Other.LogMemory();

            return true;
        }

        private bool TrySaveFileToDisk(List<string> rows, string filePath, bool raiseEventInCaseOfError = true)
        {
            // The condition also needs raiseEventInCaseOfError, so a failed save with that flag
            // false returns true with no event; the only call in this class uses the default of
            // true.
            if (!FileHelper.TrySaveFileToDisk(rows, filePath) && raiseEventInCaseOfError)
            {
                RaiseEvent(ReportDownloadStatus.SaveFileToDiskFailed, 100, false);
                return false;
            }
            ReportDownloadHelper.Other.LogMemory();

            return true;
        }
        #endregion
        #region downloadHelpers
        private bool TryDeserializeReportArray(byte[] report, out DataCollectorReport dataCollectorReport)
        {
            RaiseEvent(ReportDownloadStatus.DeserializationInProgress, 100, true);
            if (!ByteArrayHelper.DeserializeReportArray(report, out dataCollectorReport))
            {
                RaiseEvent(ReportDownloadStatus.DeserializationFailed, 100, true);
                return false;
            }
            return true;
        }

        private byte[] GetDecompressedArray(byte[] gzip)
        {
            RaiseEvent(ReportDownloadStatus.DecompressionInProgress, 100, true);
            return ByteArrayHelper.GetDecompressedArray(gzip);
        }
        #endregion

        #region ReportDownloadEvents
        /// <summary>
        /// Does nothing when no handler was given. With includeIterationData the event also carries
        /// _maxIteration and _currentIteration for batch progress.
        /// </summary>
        private void RaiseEvent(ReportDownloadStatus chunkDownloadStatus, decimal progress, bool includeIterationData = false)
        {
            if (_reportDownloadEventHandler == null)
                return;
            if (includeIterationData)
                _reportDownloadEventHandler(this, new ReportDownloadEventArgs(progress, chunkDownloadStatus, _maxIteration, _currentIteration));
            else
                _reportDownloadEventHandler(this, new ReportDownloadEventArgs(progress, chunkDownloadStatus));
        }

        /// <summary>
        /// Passed to the API helper as its progress callback; each update goes out as
        /// DownloadInProgress with the batch data attached.
        /// </summary>
        private void RaiseUpdateProgressEvent(decimal progressPercent)
        {
            RaiseEvent(ReportDownloadStatus.DownloadInProgress, progressPercent, true);
        }
        #endregion

    }
}
