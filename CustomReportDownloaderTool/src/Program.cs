/*
 * Starts the Windows Forms tool. It first enables TLS 1.0, 1.1 and 1.2 for outgoing connections
 * and installs crash handlers, which log a fatal entry and end the process with exit code 1. It
 * then warns on a 32-bit OS and runs the main form's message loop until that form closes.
 */
using GenericFramework;
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using CustomReportDownloaderTool.Common;

namespace CustomReportDownloaderTool
{
    internal static class Program
    {
        public static ServiceBase Service { get; set; }

        [STAThread]
        static void Main()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                  | SecurityProtocolType.Tls11
                  | SecurityProtocolType.Tls12;
            Application.ThreadException += Application_ThreadException;
            // CatchException sends exceptions from UI event handlers to the ThreadException
            // handler instead of the default dialog; it has to be set before any window is
            // created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Catches exceptions from non-UI threads, which the UI-thread handler above never
            // sees.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Runs before the main form is shown, so the warning only informs and startup
            // continues after OK.
            ValidateOsBitVersion();

            Application.Run(new Form1());
        }

        static void ValidateOsBitVersion()
        {
            if (Environment.Is64BitOperatingSystem)
                return;

            MessageBox.Show("You are running this tool on a 32bit Windows. Please note that downloading large reports may cause out of memory exception!",
                "Note", MessageBoxButtons.OK);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            LogUtils.Log(Constants.EMPTY_STRING, string.Format("CustomReportDownloaderTool crashed with UnhandledException Message: {0}, Exception: {1}", ex, ex.StackTrace), LogUtils.LogLevel.FATAL);
            // Ends the process at once with a nonzero code instead of letting the runtime continue
            // or show its own crash handling.
            Environment.Exit(1);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
            LogUtils.Log(Constants.EMPTY_STRING, string.Format("CustomReportDownloaderTool crashed with ThreadException, Message: {0}, Exception: {1}", ex, ex.StackTrace), LogUtils.LogLevel.FATAL);
            Environment.Exit(1);
        }
    }
}
