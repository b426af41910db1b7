/*
 * Sends one report request over HTTP and returns the response body as a byte array.
 * GetReportFromRestApi first has SetHttpRequest create the request into the caller's variable and
 * write a JSON body. The job's favourite-report flag picks which body. DownloadReport then sends
 * the request, reads the body into memory and passes whole-percent progress to the callback. A
 * failure while reading, or a non-OK status that reaches this code, comes back as null rather than
 * as an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    /// <summary>
    /// Posts report parameters as JSON and reads back the report bytes.
    /// </summary>
    public static class ApiDownloadHelper
    {
        /// <summary>
        /// The ref parameter is overwritten with a new request, so any request passed in is
        /// discarded. Afterwards the caller's variable holds the request that was actually sent.
        /// </summary>
        public static byte[] GetReportFromRestApi(ref HttpWebRequest httpWebRequest, Guid authCode, Job config,
            string apiAddress, DateTime utcStartDate, DateTime utcEndDate,
            List<int> workerIds, Action<decimal> updateProgressBarCallback)
        {
            // The body must be fully written and its stream closed before DownloadReport calls
            // GetResponse, so this step has to come first.
            SetHttpRequest(ref httpWebRequest, authCode, config, apiAddress, utcStartDate, utcEndDate, workerIds);

            return DownloadReport(httpWebRequest, updateProgressBarCallback);
        }

        private static void SetHttpRequest(ref HttpWebRequest httpWebRequest, Guid authCode, Job config, string apiAddress,
            DateTime utcStartDate, DateTime utcEndDate, List<int> workerIds)
        {
            httpWebRequest = (HttpWebRequest)WebRequest.Create(apiAddress);
            // The read/write timeout is infinite; only the initial response wait is capped,
            // at 120 minutes.
            httpWebRequest.ReadWriteTimeout = System.Threading.Timeout.Infinite;
            httpWebRequest.Timeout = (int)TimeSpan.FromMinutes(120).TotalMilliseconds;
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            // Disposing the writer closes the request stream, which completes the body. The
            // writer's default encoding is UTF-8 without a byte order mark.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // A favourite report sends only its id and the compression flag; a custom report
                // also sends the date range and this batch's worker ids.
                string jsonReportParameter = config.IsFavouriteReport
                    ? Other.GetJsonFavoriteReportParameter(authCode, config, apiAddress)
                    : Other.GetJsonCustomReportParameter(authCode, config, utcStartDate, utcEndDate, workerIds, apiAddress);
                streamWriter.Write(jsonReportParameter);
            }
        }

        /// <summary>
        /// Returns null when the status is not OK or when reading fails; callers must check for
        /// null.
        /// </summary>
        private static byte[] DownloadReport(HttpWebRequest httpRequest, Action<decimal> callback)
        {
            byte[] reportBytes = null;

            decimal progress = 0M;
            decimal lastCallbackProgress = 0M;
            // GetResponse sends the request. HttpWebRequest throws WebException for error statuses
            // such as 4xx and 5xx, and nothing here catches that, so it reaches the caller instead
            // of becoming null.
            using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
            using (Stream responseStream = httpResponse.GetResponseStream())
            {
                // Only status 200 is read; any other status that did not throw leaves the result
                // null.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    LogUtils.Log("", "Report execution HttpStatusCode.OK", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                    LogUtils.Log("", "Starting to download report", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                    try
                    {
                        // The body is read in 512 KiB chunks. Read may return fewer bytes than
                        // asked for, and the loop ends only when it returns 0.
                        const int buffSize = 524288;
                        using (var memoryStream = new MemoryStream())
                        {
                            LogUtils.Log("", "Report memorystream size:  " + memoryStream.Length, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                            int currBytesRead;
                            var buffer = new byte[buffSize];
                            while ((currBytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                memoryStream.Write(buffer, 0, currBytesRead);
                                // Progress is a whole percent reported only when it rises, so the
                                // callback fires at most about 100 times. An unknown length (-1)
                                // gives negative values, which never trigger it.
                                progress = Math.Floor(((decimal)memoryStream.Length / httpResponse.ContentLength) * 100);
                                // Example: ContentLength 2,000,000 and a first read of 524,288
                                // bytes gives floor(26.2144) = 26, so the callback gets 26. After
                                // the next full chunk the total is 1,048,576, giving 52, which
                                // fires again.
                                if (progress > lastCallbackProgress)
                                {
                                    callback(progress);
                                    lastCallbackProgress = progress;
                                }
                            }
                            LogUtils.Log("", "Report stream download succeeded, memorystream length: " + memoryStream.Length, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                            // ToArray copies the buffered bytes before the memory stream is
                            // disposed at the end of its using block.
                            reportBytes = memoryStream.ToArray();
                        }
                        LogUtils.Log("", "Report memorystream toarray ended, reportarray size: " + reportBytes.Length, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                    }
                    catch (Exception exc)
                    {
                        // A read failure is logged with the last percent reached and then
                        // swallowed. The method still returns normally, usually with null.
                        Other.LogMemory();
                        LogUtils.Log("", $"GetDataCollectorReport failed at {progress}% with the following exception: {exc}", LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                    }
                }
                else
                {
                    LogUtils.Log("", "Report execution failed, HttpStatusCode: " + httpResponse.StatusCode, LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                }
                // Memory is logged after both branches, while the response is still open.
                Other.LogMemory();
            }
            return reportBytes;
        }
    }
}
