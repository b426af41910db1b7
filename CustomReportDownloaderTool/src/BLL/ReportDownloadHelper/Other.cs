/*
 * Helper routines for report downloading. They build the output CSV file name and folder path from
 * a Job configuration, format TimeSpans as hours:minutes:seconds, serialize custom and favorite
 * report request parameters to JSON, and log process and machine memory. TryGetFilePath calls
 * GetFileName and creates the output folder if it is missing. Failures are logged to file;
 * TryGetFilePath also reports them as false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Web.Script.Serialization;
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using Microsoft.VisualBasic.Devices;
using Newtonsoft.Json;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public static class Other
    {
        /// <summary>
        /// In Fix mode the configured name is used, with ".csv" added unless it already ends with
        /// ".csv" (case-sensitive). In Suffix mode the name is built as start_yyyyMMdd_yyyyMMdd,
        /// then _ReportFileName when that is not blank, then .csv. For example:
        /// Sales_&lt;start&gt;_&lt;end&gt;_X.csv. Any other mode gives an empty name.
        /// </summary>
        private static string GetFileName(Job config, string fileNameStart, DateTime startDate, DateTime endDate)
        {
            string fileName = "";
            if (config.ReportFileNameType == ReportFileNameType.Fix)
            {
                if (config.ReportFileName.EndsWith(".csv"))
                {
                    fileName = config.ReportFileName;
                }
                else
                {
                    fileName = config.ReportFileName + ".csv";
                }
            }
            else if (config.ReportFileNameType == ReportFileNameType.Suffix)
            {
                fileName = $"{fileNameStart}_{startDate.ToString("yyyyMMdd")}_{endDate.ToString("yyyyMMdd")}{(string.IsNullOrWhiteSpace(config.ReportFileName) ? "" : ("_" + config.ReportFileName))}.csv";
            }
            LogUtils.Log("", "Generated filename: " + fileName, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
            return fileName;
        }

        public static bool TryGetFilePath(Job config, string fileNameStart, DateTime startDate, DateTime endDate, out string filePath)
        {
            // This runs outside the try block, so an exception thrown while building the name is
            // not caught here.
            var fileName = GetFileName(config, fileNameStart, startDate, endDate);
            filePath = "";
            string directoryPath = "";
            try
            {
                // Path.Combine with one argument returns it unchanged.
                directoryPath = Path.Combine(config.ReportOutputPath);
                if (!Directory.Exists(directoryPath))
                {
                    LogUtils.Log("", "TryGetFilePath directory does not exist, directoryPath: " + directoryPath, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                    Directory.CreateDirectory(directoryPath);
                }
                else
                {
                    LogUtils.Log("", "TryGetFilePath directory exists, directoryPath: " + directoryPath, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                }
                // With an empty file name, Path.Combine returns just the folder path.
                filePath = Path.Combine(directoryPath, fileName);
                LogUtils.Log("", "TryGetFilePath Path.Combine-d filePath: " + filePath, LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                return true;
            }
            catch (Exception exception)
            {
                LogUtils.Log("", $"TryGetFilePath failed for ConfigDownloadedReportOutputPath: {config.ReportOutputPath}, directoryPath: {directoryPath}, exception: {exception}", LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
        }

        /// <summary>
        /// A negative span is negated and then prefixed with "-", so -90061000 ms gives
        /// "-25:01:01.0000000". TimeSpan.MinValue cannot be negated and throws an
        /// OverflowException.
        /// </summary>
        public static string ToHourMinuteSecondsString(TimeSpan timeSpan, bool allowHoursToBeGreaterThan24 = true)
        {
            if (timeSpan < TimeSpan.Zero)
            {
                return "-" + ToHourMinuteSecondsStringNonNeg(-timeSpan, allowHoursToBeGreaterThan24);
            }
            return ToHourMinuteSecondsStringNonNeg(timeSpan, allowHoursToBeGreaterThan24);
        }

        private static string ToHourMinuteSecondsStringNonNeg(TimeSpan timeSpan, bool allowHoursToBeGreaterThan24)
        {
            // D2 pads to at least two digits, so 100 or more hours prints three or more digits.
            // When allowHoursToBeGreaterThan24 is false, whole days are dropped and only the 0–23
            // hour part is shown. The last field prints the seven-digit fraction of a second.
            return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:fffffff}", allowHoursToBeGreaterThan24 ? (timeSpan.Days * 24 + timeSpan.Hours) : timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan);
        }

        /// <summary>
        /// SpecifyKind only labels the dates as UTC and does not shift their values. The logged
        /// JSON comes from Newtonsoft, while the returned body comes from JavaScriptSerializer, so
        /// the two texts may differ in format, for example in how dates are written. UserGroupIds
        /// is always sent as an empty list. apiAddress is used only in the log line.
        /// </summary>
        public static string GetJsonCustomReportParameter(Guid authCode, Job config, DateTime utcStartDate, DateTime utcEndDate, List<int> workerIds, string apiAddress)
        {
            CustomReportParameter reportParameter = new CustomReportParameter
            {
                CompanyAuthCode = authCode,
                DefinitionId = config.ReportDefinitionId,
                UtcStartDate = DateTime.SpecifyKind(utcStartDate, DateTimeKind.Utc),
                UtcEndDate = DateTime.SpecifyKind(utcEndDate, DateTimeKind.Utc),
                MinimalTimeForIdleStatusInSec = config.ReportMinimalTimeForIdleStatusInSec,
                UserIds = workerIds,
                UserGroupIds = new List<int>(),
                IsCompressionRequired = config.IsServerSideCompressionRequired
            };
            LogUtils.Log("", $"Starting report execution, url: {apiAddress}, parameter: {JsonConvert.SerializeObject(reportParameter)}", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
            return new JavaScriptSerializer().Serialize(reportParameter);
        }

        public static string GetJsonFavoriteReportParameter(Guid authCode, Job config, string apiAddress)
        {
            FavoriteReportParameter reportParameter = new FavoriteReportParameter
            {
                CompanyAuthCode = authCode,
                IsCompressionRequired = config.IsServerSideCompressionRequired,
                FavoriteReportId = config.FavoriteReportId
            };
            LogUtils.Log("", $"Starting report execution, url: {apiAddress}, parameter: {JsonConvert.SerializeObject(reportParameter)}", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
            return new JavaScriptSerializer().Serialize(reportParameter);
        }

        /// <summary>
        /// Logs the current process's private bytes together with the machine's total physical and
        /// virtual memory. Any exception is logged and not rethrown, so this can be called from
        /// catch blocks.
        /// </summary>
        public static void LogMemory()
        {
            try
            {
                long privateMemory = Process.GetCurrentProcess().PrivateMemorySize64;
                var computerInfo = new ComputerInfo();

                LogUtils.Log("", $"CurrentlyUsedMemory: {privateMemory}, TotalPhysicalMemory: " +
                                 $"{computerInfo.TotalPhysicalMemory}, TotalVirtualMemory: " +
                                 $"{computerInfo.TotalVirtualMemory}", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
            }
            catch (Exception exception)
            {
                LogUtils.Log("", "Failed to log memory, exception: " + exception, LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
            }
        }
    }
}
