/*
 * Starts the Windows service process: it logs, enables TLS 1.0 to 1.2 for outgoing connections,
 * loads settings, installs a crash handler, and hands the JcSync service to the service control
 * manager.
 */
using GenericFramework;
using System;
using System.Net;
using System.ServiceProcess;

namespace CustomReportDownloaderService
{
    static class Program
    {
        public static ServiceBase Service { get; set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LogUtils.Log("", "CustomReportDownloaderService started", LogUtils.LogLevel.Internal, LogUtils.LogTarget.Logfood);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Init exits the process if the jobs or config values can't be loaded, so it runs
            // before the service is created.
            Settings.Init();

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Service = new JcSync();
            ServiceBase.Run(new ServiceBase[] { Service });
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            // Reports to both the Logfood and Email targets, then exits with code 1 so the process
            // does not keep running after an unhandled exception.
            LogUtils.Log("", $"CustomReportDownloaderService crashed, Message: {ex.Message}, Exception: {ex.StackTrace}", LogUtils.LogLevel.Critical, LogUtils.LogTarget.Logfood | LogUtils.LogTarget.Email);

            Environment.Exit(1);
        }
    }
}
