/*
 * Runs as a Windows service. OnStart replaces the manager list with one PeriodicManager per
 * Settings.Jobs value. OnStop stops every manager and then clears the list, so a later start
 * begins with no leftover managers.
 */
using GenericFramework;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace CustomReportDownloaderService
{
    /// <summary>
    /// The service: one PeriodicManager per job of Settings.Jobs while it runs.
    /// </summary>
    class JcSync : ServiceBase
    {
        /// <summary>
        /// Starts empty, so an OnStop that comes before any OnStart stops nothing.
        /// </summary>
        private List<PeriodicManager> periodicManagers = new List<PeriodicManager>();

        public JcSync()
        {
            ServiceName = Settings.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            LogUtils.Log("", $"Service starting, jobs: {Settings.Jobs.Count}", LogUtils.LogLevel.Internal, LogUtils.LogTarget.Logfood);
            periodicManagers = Settings.Jobs.Values.Select(job => new PeriodicManager(job)).ToList();
        }

        protected override void OnStop()
        {
            periodicManagers.ForEach(manager => manager.Stop());
            periodicManagers.Clear();
            LogUtils.Log("", "Service stopped", LogUtils.LogLevel.Internal, LogUtils.LogTarget.Logfood);
        }
    }
}
