/*
 * Runs the report downloader service as its own Mono process in a throwaway copy of the build
 * output, feeds it jobs and settings through the files the tool writes, and judges it by exit
 * code, log text and the report file. The other tests drive PeriodicManager in this process: Start
 * waits until the first check has rearmed the private timer, LastRun reads the private
 * LastTimerExecutionDate, and Check calls the private timer_Elapsed, so a test can move the last
 * run back or force a check without waiting a minute. Static Settings values are set by the tests
 * before the managers are made.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using CustomReportDownloaderService;
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using Newtonsoft.Json.Linq;
using Xunit;
using Timer = System.Timers.Timer;

// The service started as mono-service starts it (in a temp copy of the output folder),
// and the schedule rules of PeriodicManager checked in this process.
public class ServiceTests
{
    /// <summary>
    /// Reflection flags for the non-public instance members of PeriodicManagerBase that the helpers
    /// below read, write or invoke.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    // A copy of the built programs with the service's shipped config (blank settings).
    static string CopyOutput()
    {
        var from = AppDomain.CurrentDomain.BaseDirectory;
        // Each call gets its own GUID-named folder, so runs never share files; the tests delete it
        // themselves once their assertions pass.
        var dir = Path.Combine(Path.GetTempPath(), "crd-service-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        foreach (var file in Directory.GetFiles(from))
        {
            // Only programs and the service's own config are copied, so ServiceConfig.xml and any
            // logs are not carried over, which the first test relies on.
            if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith("CustomReportDownloaderService.exe.config"))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        }
        return dir;
    }

    /// <summary>
    /// The service loads its jobs from this file at startup; with no file it logs "Could not load
    /// ServiceConfig.xml" and exits with code 1.
    /// </summary>
    static void SaveJobs(string dir, params Job[] jobs)
    {
        // As JobManager.SaveJobs writes ServiceConfig.xml.
        XmlPersistenceManager.SaveToFile(Path.Combine(dir, "ServiceConfig.xml"), new List<Job>(jobs), SerializerType.XmlDataContract, true);
    }

    static void SaveSettings(string dir, string authCode, string apiAddress, string restApiAddress)
    {
        // As the tool's settings tab writes the service's config.
        var config = ConfigurationManager.OpenExeConfiguration(Path.Combine(dir, "CustomReportDownloaderService.exe"));
        config.AppSettings.Settings["AuthCode"].Value = authCode;
        config.AppSettings.Settings["ApiAddress"].Value = apiAddress;
        config.AppSettings.Settings["RestApiAddress"].Value = restApiAddress;
        config.AppSettings.Settings["ServiceName"].Value = "CustomReportDownloaderService";
        // Written to disk before Run launches the service, so the process finds these values when
        // it starts.
        config.Save();
    }

    static string ReadLog(string dir)
    {
        var path = Path.Combine(dir, "logs", "CustomReportDownloaderService.log");
        // Empty text when no log exists yet, so Contains checks simply fail instead of throwing.
        if (!File.Exists(path))
            return "";
        // FileShare.ReadWrite lets the log be read while the running service still has it open for
        // writing.
        using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            return reader.ReadToEnd();
    }

    static Process Run(string dir, string program, string args)
    {
        // The child starts in the copy; output and error are redirected and echoed to the test's
        // console, and reading them asynchronously keeps the child from blocking on a full pipe.
        var info = new ProcessStartInfo(program, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        var process = Process.Start(info);
        process.OutputDataReceived += (s, e) => Console.WriteLine(e.Data);
        process.ErrorDataReceived += (s, e) => Console.WriteLine(e.Data);
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    /// <summary>
    /// Polls every 100 ms until the condition holds or the seconds pass, then evaluates it once
    /// more so a condition met right at the deadline still counts; for 30 seconds that is at most
    /// about 300 polls.
    /// </summary>
    static bool WaitFor(Func<bool> condition, int seconds)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition() && DateTime.Now < end)
            Thread.Sleep(100);
        return condition();
    }

    /// <summary>
    /// Every job here uses the Today interval, report definition 1, an empty file name and a user
    /// limit of 0; only the schedule and output folder vary.
    /// </summary>
    static Job NewJob(ReportDownloadScheduleBase schedule, string outputPath = "")
    {
        return new Job
        {
            Id = Guid.NewGuid(), Name = "job", ReportOutputPath = outputPath, ReportFileName = "", ReportDefinitionId = 1, SheetName = "Sheet1",
            ReportInterval = new ReportInterval { Type = ReportIntervalType.Today }, ReportDownloadSchedule = schedule, UserLimitPerRequest = 0
        };
    }

    /// <summary>
    /// Two runs in one folder: first with no job file, then with a saved job but the shipped blank
    /// settings; each must exit with code 1 within 60 s and log its own reason.
    /// </summary>
    [Fact]
    public void ServiceLogsWhyAndExitsWith1WithoutJobsOrWithBlankSetting()
    {
        var dir = CopyOutput();
        var service = Run(dir, "mono", "CustomReportDownloaderService.exe");
        // WaitForExit returns false on timeout, so a service that keeps running fails the
        // assertion rather than hanging the test.
        Assert.True(service.WaitForExit(60000));
        Assert.Equal(1, service.ExitCode);
        Assert.Contains("Could not load ServiceConfig.xml", ReadLog(dir));

        // The shipped config: every setting blank, the auth code among them.
        SaveJobs(dir, NewJob(new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 1 }));
        service = Run(dir, "mono", "CustomReportDownloaderService.exe");
        Assert.True(service.WaitForExit(60000));
        Assert.Equal(1, service.ExitCode);
        Assert.Contains("Could not load config file properly", ReadLog(dir));
        // Blank settings must stop the service before it gets to starting its jobs.
        Assert.DoesNotContain("Service starting", ReadLog(dir));
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// The full path through the service: a per-minute job, the Worktracker program on a free port
    /// serving the data file, settings pointing at it, mono-service in the foreground, then
    /// SIGTERM; the report, exit code 0, the "Service stopped" line and the removed lock file are
    /// checked.
    /// </summary>
    [Fact]
    public void ServiceStartsUnderMonoServiceRunsPerMinuteJobAtOnceAndStopsOnSigterm()
    {
        var dir = CopyOutput();
        var reports = Path.Combine(dir, "reports");
        var job = NewJob(new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 1 }, reports);
        job.SheetName = "Records";
        SaveJobs(dir, job);
        // The worktracker stand-in, on a free loopback port.
        var data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "Worktracker", "company.json"));
        // Binding to port 0 lets the system pick a free port; the listener is stopped at once so
        // the Worktracker process can bind that port itself.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The Worktracker program takes the port and the path of its data file as arguments; the
        // path is quoted in case it holds spaces.
        var worktracker = Run(dir, "mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "Worktracker.exe") + " " + port + " \"" + data + "\"");
        // A connect succeeds only once that program listens; SocketException means not yet, and
        // the test gives up after 30 s.
        Assert.True(WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 30));
        // The auth code comes from the same company.json the Worktracker program serves, and both
        // API addresses point at its port.
        SaveSettings(dir, (string)JObject.Parse(File.ReadAllText(data))["AuthCode"], "http://127.0.0.1:" + port + "/api.asmx", "http://127.0.0.1:" + port + "/restapi/");
        var lockFile = Path.Combine(dir, "service.lock");

        // --no-daemon keeps mono-service in the foreground so this Process is the service itself;
        // -l: names the lock file, whose removal on stop is asserted.
        var service = Run(dir, "mono-service", "--no-daemon -l:" + lockFile + " CustomReportDownloaderService.exe");
        try
        {
            // The same file as the manual download: "<definition name>_<start>_<end>.csv".
            var file = Path.Combine(reports, "Work records_" + DateTime.Today.ToString("yyyyMMdd") + "_" + DateTime.Today.ToString("yyyyMMdd") + ".csv");
            // A per-minute job runs once at start, so 60 s is enough; the log is the failure
            // message so a timeout shows what the service did.
            Assert.True(WaitFor(() => ReadLog(dir).Contains("DownloadAndSaveReport ended"), 60), ReadLog(dir));
            Assert.Contains("Service starting, jobs: 1", ReadLog(dir));
            // The job's interval is Today, so start and end in the name are both today's date, and
            // the file must begin with the report's header row.
            Assert.StartsWith("UserId;Name;Start;Worked;Project", File.ReadAllText(file));

            // kill -TERM sends SIGTERM, which must stop the service in an orderly way: exit code 0
            // within 30 s, a "Service stopped" log line and no lock file left.
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();
            Assert.True(service.WaitForExit(30000));
            Assert.Equal(0, service.ExitCode);
            Assert.Contains("Service stopped", ReadLog(dir));
            Assert.False(File.Exists(lockFile));
            // The copy is removed only when every assertion passed; the finally block just ends
            // processes.
            Directory.Delete(dir, true);
        }
        finally
        {
            // No child process outlives the test: the service is killed if still running, the
            // Worktracker process in any case.
            if (!service.HasExited)
                service.Kill();
            worktracker.Kill();
        }
    }

    static PeriodicManager Start(ReportDownloadScheduleBase schedule)
    {
        // The constructor's timer runs the first check at once; the wait for a 60000 ms interval
        // marks that check as finished, so LastRun read afterwards reflects it. The wait is capped
        // at 10 s.
        var manager = new PeriodicManager(NewJob(schedule));
        // The first check runs at once; every check ends by rearming the timer for a minute.
        Assert.True(WaitFor(() => ((Timer)typeof(PeriodicManagerBase).GetField("timer", Private).GetValue(manager)).Interval == 60 * 1000, 10));
        return manager;
    }

    static DateTime? LastRun(PeriodicManager manager)
    {
        // Null while this manager has not run its job, otherwise the time of its last run.
        return (DateTime?)typeof(PeriodicManagerBase).GetField("LastTimerExecutionDate", Private).GetValue(manager);
    }

    // What the timer does when it elapses again.
    static void Check(PeriodicManager manager)
    {
        // Runs the check synchronously on the calling thread with null sender and arguments; an
        // exception inside arrives wrapped in TargetInvocationException.
        typeof(PeriodicManagerBase).GetMethod("timer_Elapsed", Private).Invoke(manager, new object[] { null, null });
    }

    [Fact]
    public void DayJobsRunOnceOnTheirDayAfterTheirTime()
    {
        var now = DateTime.Now;
        // The service started before today's 00:00 targets.
        Settings.ApplicationStartDate = DateTime.Today.AddMinutes(-1);
        // Two minutes ahead, so the first check finds the daily time still to come.
        var daily = new ReportDownloadScheduleDaily { StartTime = now.TimeOfDay.Add(TimeSpan.FromMinutes(2)) };
        // These three are due today: the weekly on today's weekday and the monthly on today's day
        // of month, both at 00:00, already passed.
        var runs = new[]
        {
            Start(daily),
            Start(new ReportDownloadScheduleWeekly { StartDays = new List<DayOfWeek> { now.DayOfWeek }, StartTime = TimeSpan.Zero }),
            Start(new ReportDownloadScheduleMonthly { DayOfMonth = now.Day, StartTime = TimeSpan.Zero })
        };
        // Due on other days only: the weekly on the next two weekdays and the monthly on
        // tomorrow's day of month, which never equals today's.
        var skips = new[]
        {
            Start(new ReportDownloadScheduleWeekly { StartDays = new List<DayOfWeek> { now.AddDays(1).DayOfWeek, now.AddDays(2).DayOfWeek }, StartTime = TimeSpan.Zero }),
            Start(new ReportDownloadScheduleMonthly { DayOfMonth = now.AddDays(1).Day, StartTime = TimeSpan.Zero })
        };
        // The daily time is still to come.
        Assert.Null(LastRun(runs[0]));
        // The schedule object is the same one the job holds, so moving its time to 00:00 makes the
        // daily job due at the next check.
        daily.StartTime = TimeSpan.Zero;
        Check(runs[0]);

        // Each due job has run once; a second check on the same day leaves LastRun unchanged, so
        // it runs only once a day.
        foreach (var manager in runs)
        {
            var lastRun = LastRun(manager);
            Assert.NotNull(lastRun);
            Check(manager);
            Assert.Equal(lastRun, LastRun(manager));
        }
        // Another check changes nothing for the jobs due on other days.
        foreach (var manager in skips)
        {
            Check(manager);
            Assert.Null(LastRun(manager));
        }

        // A time that passed before the service started is not caught up that day.
        Settings.ApplicationStartDate = now;
        var late = Start(new ReportDownloadScheduleDaily { StartTime = TimeSpan.Zero });
        Assert.Null(LastRun(late));

        // Each manager is stopped so no timer keeps firing after the test.
        late.Stop();
        foreach (var manager in runs.Concat(skips))
            manager.Stop();
    }

    /// <summary>
    /// The per-minute job's first check starts a download at once against WorktrackerStandIn; while
    /// it waits for the report, a due check and then Stop are issued, and Stop must end the
    /// download quickly with no second run and no file written.
    /// </summary>
    [Fact]
    public void StopDuringADownloadEndsItAndNothingFollows()
    {
        var reports = Path.Combine(Path.GetTempPath(), "crd-stop-" + Guid.NewGuid().ToString("N"));
        var job = NewJob(new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 1 }, reports);
        job.SheetName = "Records";
        // The report would arrive 6 s after its request.
        using (var standIn = new WorktrackerStandIn(delay: 3000))
        {
            // These static connection settings point the manager at WorktrackerStandIn and are
            // reset in finally so later tests do not see them.
            Settings.AuthCode = standIn.AuthCode;
            Settings.ApiAddress = standIn.ApiAddress;
            Settings.RestApiAddress = standIn.RestApiAddress;
            try
            {
                var manager = new PeriodicManager(job);
                // The folder is made just before the request.
                Assert.True(WaitFor(() => Directory.Exists(reports), 30));
                // One more second so the request is surely in progress.
                Thread.Sleep(1000);
                // A check once the interval has passed, while the download still runs, starts no
                // second download.
                typeof(PeriodicManagerBase).GetField("LastTimerExecutionDate", Private).SetValue(manager, DateTime.Now.AddMinutes(-2));
                var lastRun = LastRun(manager);
                // The check runs on its own thread since it may wait on the running download; the
                // test thread must stay free to call Stop.
                var check = new Thread(() => Check(manager));
                check.Start();
                Thread.Sleep(500);
                var stopping = DateTime.Now;
                manager.Stop();

                // The download began about 1.5 s before Stop and its report was due about 6 s
                // after the request, so a Stop that waited for the download would take about 4.5 s
                // and miss the 3 s bound.
                Assert.True(DateTime.Now - stopping < TimeSpan.FromSeconds(3));
                Assert.True(check.Join(3000));
                // The check issued during the download recorded no new run.
                Assert.Equal(lastRun, LastRun(manager));
                // Eight seconds passes the 6 s mark with margin, so a download that went on would
                // have written its file by now.
                Thread.Sleep(8000);
                Assert.Empty(Directory.GetFiles(reports));
            }
            finally
            {
                Settings.AuthCode = Guid.Empty;
                Settings.ApiAddress = Settings.RestApiAddress = null;
            }
        }
        Directory.Delete(reports, true);
    }

    /// <summary>
    /// With an interval of 2 min, the run made at once is followed by nothing at 1.5 min and by a
    /// new run once 2 min have passed.
    /// </summary>
    [Fact]
    public void PerMinuteJobRunsAtOnceThenOnlyAfterItsInterval()
    {
        var manager = Start(new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 2 });
        var field = typeof(PeriodicManagerBase).GetField("LastTimerExecutionDate", Private);
        Assert.NotNull(LastRun(manager));

        // LastRun is moved back instead of waiting; 1.5 min is short of the 2 min interval.
        field.SetValue(manager, DateTime.Now.AddMinutes(-1.5));
        var lastRun = LastRun(manager);
        Check(manager);
        Assert.Equal(lastRun, LastRun(manager));

        field.SetValue(manager, DateTime.Now.AddMinutes(-2));
        Check(manager);
        // A new run sets LastRun to about the current time; 10 s leaves margin for the check
        // itself.
        Assert.True(LastRun(manager) > DateTime.Now.AddSeconds(-10));
        manager.Stop();
    }
}
