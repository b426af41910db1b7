/*
 * Loads and saves job settings as XML data contracts kept in the application's base directory.
 * ServiceConfig.xml holds the list of scheduled jobs and AdhocConfig.xml a single job for a manual
 * download. The two loaders catch errors, log them to the file target and return false. The two
 * savers instead end the process with exit code 1 on failure. Each successfully loaded result is
 * also logged as JSON through Newtonsoft.Json.
 */
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CustomReportDownloaderTool.BLL {
    public static class JobManager {

        public static bool TryGetAllJobs(out List<Job> config) {
            var success = true;
            config = null;
            try {
                LogUtils.Log("", "Trying to load ServiceCon fig.xml" +JsonConvert.SerializeObject(config));
                var xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceConfig.xml");
                config = XmlPersistenceManager.LoadFromFile<List<Job>>(xmlPath, SerializerType.XmlDataContract);

                LogUtils.Log("", "ServiceConfig.xml loaded as: " + JsonConvert.SerializeObject(config));
            } catch (Exception ex) {
                LogUtils.Log("", string.Format("Could not load ServiceConfig.xml, Message: {0}, Exception: {1}", ex, ex.StackTrace), LogUtils.LogLevel.Error, LogUtils.LogTarget.File);
                success = false;
            }
            // Falls back to an empty list even after a failure, so callers can iterate the result
            // without a null check; only the returned bool tells whether the file was actually
            // read.
            if (config == null) {
                config = new List<Job>();
            }
            return success;
        }

        internal static bool TryGetManualReportDownloadSettings(out Job config) {
            config = null;
            try {
                var xmlPath = AppDomain.CurrentDomain.BaseDirectory + "AdhocConfig.xml";
                config = XmlPersistenceManager.LoadFromFile<Job>(xmlPath, SerializerType.XmlDataContract);

                LogUtils.Log("", "AdhocConfig.xml loaded as: " + JsonConvert.SerializeObject(config));
            } catch (Exception ex) {
                LogUtils.Log("", string.Format("Could not load AdhocConfig.xml, exception: {0}, Exception: {1}", ex, ex.StackTrace), LogUtils.LogLevel.Error, LogUtils.LogTarget.File);
                // On failure config stays null and false is returned; unlike TryGetAllJobs, no
                // empty default is built.
                return false;
            }
            return true;
        }

        internal static void SaveJobs(List<Job> config, bool skipValidation = false) {
            // Jobs whose Id is Guid.Empty are left out of the saved file. The filter builds a new
            // list, so the caller's list is not changed.
            config = config.Where(item => item.Id != Guid.Empty).ToList();
            try {
                string xmlPath = AppDomain.CurrentDomain.BaseDirectory + "ServiceConfig.xml";
                XmlPersistenceManager.SaveToFile(xmlPath, config, SerializerType.XmlDataContract, true);
                LogUtils.Log("", "Config saved to: " + xmlPath);
            } catch (Exception ex) {
                LogUtils.Log("", "Could not save config file, Exception: " + ex);
                // Any save failure terminates the whole process with exit code 1, so code after a
                // call to SaveJobs only runs when the file was written.
                Environment.Exit(1);
            }
        }

        internal static void SaveManualReportDownloadSettings(Job config) {
            try {
                string xmlPath = AppDomain.CurrentDomain.BaseDirectory + "AdhocConfig.xml";
                XmlPersistenceManager.SaveToFile(xmlPath, config, SerializerType.XmlDataContract, true);
                LogUtils.Log("", "Config saved to: " + xmlPath);
            } catch (Exception ex) {
                LogUtils.Log("", "Could not save config file, Exception: " + ex);
                // Same exit-on-failure rule as SaveJobs, for the single manual-download job.
                Environment.Exit(1);
            }
        }
    }
}
