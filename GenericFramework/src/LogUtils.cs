/*
 * Sends log entries through the replaceable LoggingMethod delegate, whose default writes to a
 * database table through InsertLog and to a log4net file log, as chosen by the LogTarget flags.
 * The static constructor configures log4net and sets the defaults before any member is used. The
 * short Log overload describes the server from the current HttpContext and passes that text to the
 * longer one. The default sink appends the client IP, returns the database log id or null, and
 * swallows failures in both writes.
 */
using System;
using System.Reflection;
using System.Transactions;
using System.Web;
using GenericFramework.DAL;
using log4net;
using log4net.Config;

namespace GenericFramework
{
    public class LogUtils
    {
        public enum LogLevel
        {
            Debug = 0,
            Info = 1,
            Warning = 2,
            Meeting = 3,
            ClientUpdate = 4,
            JavaScript = 5,
            Email = 6,
            RelevantDBErrorCodes = 10,
            SPRuntime = 11,
            CustomReport = 12,
            ReportStatistics = 13,
            Localization = 15,
            Error = 30,
            // Names the programs use; they reach the file log as their counterparts do.
            Internal = Info,
            Normal = Info,
            ERROR = Error,
            FATAL = Error,
            Critical = Error
        };

        [Flags]
        public enum LogTarget
        {
            None = 0,
            File = 1,
            Database = 2,
            // Names the programs use; all of them write the file log only.
            FileOnly = File,
            Logfood = File,
            Email = File,
        }

        /// <summary>
        /// Passed to each InsertLog when it is built, so a change applies to later entries.
        /// </summary>
        public static string LoggingConnectionString { get; set; }
        public static string Prefix { get; set; }
        public static LoggingFunction LoggingMethod { get; set; }

        private static readonly ILog log;
        
        static LogUtils()
        {
            // Reads the log4net settings from the application's configuration file.
            XmlConfigurator.Configure();
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            Prefix = string.Empty;
            LoggingMethod = DefaultLogging;
        }

        public delegate Int32? LoggingFunction(string applicationURL, string title, string message, LogLevel logLevel = LogLevel.Error,
            LogTarget logTarget = LogTarget.File | LogTarget.Database);

        public static Int32? Log(string title, string message, LogLevel logLevel = LogLevel.Error,
            LogTarget logTarget = LogTarget.File | LogTarget.Database)
        {
            // The machine name is added whenever a context exists, and the application URL and
            // local address only when a handler is set, giving text like MachineName; url (local
            // address). Outside a request appURL stays empty.
            bool httpContextExists = HttpContext.Current != null && HttpContext.Current.Handler != null;
            string appURL = string.Empty;
            if (HttpContext.Current != null)
            {
                appURL += HttpContext.Current.Server.MachineName + "; ";
                if (httpContextExists)
                {
                    appURL += HttpContext.Current.GetApplicationUrl() + " (" +
                              HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ")";
                }
            }
            return Log(appURL, title, message, logLevel, logTarget);
        }

        public static int? Log(string applicationURL, string title, string message, LogLevel logLevel = LogLevel.Error,
            LogTarget logTarget = LogTarget.File | LogTarget.Database)
        {
            // Assigning LoggingMethod replaces the whole sink, including the client IP suffix and
            // the database and file split.
            return LoggingMethod.Invoke(applicationURL, title, message, logLevel, logTarget);
        }

        private static Int32? DefaultLogging(string applicationURL, string title, string message, LogLevel logLevel = LogLevel.Error,
            LogTarget logTarget = LogTarget.File | LogTarget.Database)
        {
            bool httpContextExists = HttpContext.Current != null && HttpContext.Current.Handler != null;
            Int32? logId = null;
            if (httpContextExists)
            {
                message += (HttpContext.Current != null && HttpContext.Current.Request.UserHostAddress != null
                    ? "<br/>CLIENT IP: " + HttpContext.Current.Request.UserHostAddress
                    : "");
            }

            // The database is written first and its id is the result, whatever happens to the file
            // write. With None, nothing is written and null is returned.
            if (logTarget.HasFlag(LogTarget.Database))
            {
                logId = TryLogToDatabase(applicationURL, title, message, logLevel);
            }

            if (logTarget.HasFlag(LogTarget.File))
            {
                TryLogToFile(title, message, logLevel);
            }
            return logId;
        }

        private static Int32? TryLogToDatabase(string applicationURL, string title, string message, LogLevel logLevel)
        {
            try
            {
                var transactionOptions = new TransactionOptions
                {
                    IsolationLevel = IsolationLevel.ReadCommitted,
                    Timeout = TransactionManager.MaximumTimeout
                };

                var insertLog = new InsertLog(applicationURL, title, message, logLevel, LoggingConnectionString);
                // Suppress runs the insert outside any ambient transaction, so the entry is kept
                // even if the caller's transaction rolls back.
                using (var transaction = new TransactionScope(TransactionScopeOption.Suppress, transactionOptions))
                {
                    
                        insertLog.Execute();
                        transaction.Complete();
                    
                }
                return insertLog.LogId;
            }
            catch
            {
            }
            // Any failure, including one while building InsertLog, gives null and is not rethrown.
            return null;
        }

        private static void TryLogToFile(string title, string message, LogLevel logLevel)
        {
            try
            {
                switch (logLevel)
                {
                    case LogLevel.Debug:
                    case LogLevel.Info:
                    case LogLevel.Warning:
                    case LogLevel.Meeting:
                    case LogLevel.RelevantDBErrorCodes:
                    case LogLevel.SPRuntime:
                    case LogLevel.Localization:
                        // All the listed levels go to log4net at Info. Only the message is cut to
                        // its first 100000 characters; the title is not.
                        log.Info(title + " " + (message.Length > 100000 ? message.Substring(0, 100000) : message));
                        break;
                    case LogLevel.Error:
                        log.Error(title + " " + (message.Length > 100000 ? message.Substring(0, 100000) : message));
                        break;
                    // ClientUpdate, JavaScript, Email, CustomReport and ReportStatistics land
                    // here. The exception is caught below, so they never reach the file, though
                    // they can still reach the database.
                    default:
                        throw new ArgumentOutOfRangeException("logLevel");
                }
            }
            catch
            {
            }
        }
    }
}
