/*
 * Holds process-wide configuration in static properties that Init fills once at startup. These are
 * the jobs loaded through JobManager, keyed by Id, and four values read from the service
 * executable's config file. Init ends the process with exit code 1 when the jobs can't be loaded
 * or any config value is missing or blank.
 */
using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace CustomReportDownloaderService
{
    public static class Settings
    {
        public static Dictionary<Guid, Job> Jobs { get; set; }

        public static Guid AuthCode { get; set; }
        public static string ApiAddress { get; set; }
        public static string RestApiAddress { get; set; }
        public static string ServiceName { get; set; }

        /// <summary>
        /// Set when the class is initialized, no later than Main's call to Init;
        /// IsJobRunningRequired compares schedule slots against it to skip those that passed before
        /// startup.
        /// </summary>
        public static DateTime ApplicationStartDate = DateTime.Now;

        public static void Init()
        {
            List<Job> jobs;
            if (!JobManager.TryGetAllJobs(out jobs))
            {
                Environment.Exit(1);
            }
            // Duplicate job Ids would make ToDictionary throw.
            Jobs = jobs.ToDictionary(job => job.Id);

            // OpenExeConfiguration opens the .config file that belongs to this executable path in
            // the base directory.
            string configFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomReportDownloaderService.exe");
            Configuration configFile = ConfigurationManager.OpenExeConfiguration(configFilePath);
            Guid authCode;
            // A missing key or an unparseable value yields Guid.Empty, which the check below
            // treats as missing.
            AuthCode = configFile.AppSettings.Settings.AllKeys.Contains("AuthCode") && Guid.TryParse(configFile.AppSettings.Settings["AuthCode"].Value, out authCode) ? authCode : Guid.Empty;
            ApiAddress = configFile.AppSettings.Settings.AllKeys.Contains("ApiAddress") ? configFile.AppSettings.Settings["ApiAddress"].Value : "";
            RestApiAddress = configFile.AppSettings.Settings.AllKeys.Contains("RestApiAddress") ? configFile.AppSettings.Settings["RestApiAddress"].Value : "";
            ServiceName = configFile.AppSettings.Settings.AllKeys.Contains("ServiceName") ? configFile.AppSettings.Settings["ServiceName"].Value : "";
            if (AuthCode == Guid.Empty || string.IsNullOrWhiteSpace(ApiAddress) || string.IsNullOrWhiteSpace(RestApiAddress) || string.IsNullOrWhiteSpace(ServiceName))
            {
                LogUtils.Log("", $"Could not load config file properly, path: {configFilePath}, authcode: {AuthCode}, apiaddress: {ApiAddress}, restapiaddress: {RestApiAddress} servicename: {ServiceName}", LogUtils.LogLevel.Critical, LogUtils.LogTarget.Logfood);
                Environment.Exit(1);
            }
        }
    }
}
