/*
 * Drives the tool's manual download tab and its ReportDownloader against a WorktrackerStandIn
 * server, checking which lists the tab loads and restores and which files and statuses a download
 * produces. Each test gets its own output folder, removed in Dispose, and collects the statuses
 * the downloader reports through the handler set up in Downloader. The last manual settings come
 * from AdhocConfig.xml in the base directory, which tests write or delete before showing the tab.
 * Tests call Start on the test thread and check results once it returns, except the two stop
 * tests, which start it on a thread of their own and call Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.UserControls;
using GenericFramework;
using Newtonsoft.Json.Linq;
using Xunit;
using ComboItem = CustomReportDownloaderTool.ViewModel.ComboItem;
using ToolSettings = CustomReportDownloaderTool.Settings;

// The manual tab and the downloads it starts, against the worktracker stand-in.
// Rows expected below come from stubs/Worktracker/company.json.
public class ManualDownloadTests : IDisposable
{
    const string RecordsHeader = "UserId;Name;Start;Worked;Project";
    /// <summary>
    /// xUnit creates the class anew for each test, so every test writes into its own folder.
    /// </summary>
    readonly string output = Path.Combine(Path.GetTempPath(), "crd-manual-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Filled from the downloader's status event under a lock, since in the stop tests the event
    /// comes from the download thread while this thread reads copies through ToArray.
    /// </summary>
    readonly List<ReportDownloadStatus> statuses = new List<ReportDownloadStatus>();

    public void Dispose()
    {
        if (Directory.Exists(output))
            Directory.Delete(output, true);
    }

    Job CustomJob(int definitionId, string sheetName, ReportInterval interval)
    {
        // Defaults the tests share: output to this test's folder, files named from the report name
        // with a date suffix, one user per request and no split, unless a test changes them.
        return new Job
        {
            Id = Guid.NewGuid(),
            Name = "",
            ReportOutputPath = output,
            ReportFileName = "",
            ReportFileNameType = ReportFileNameType.Suffix,
            ReportDefinitionId = definitionId,
            SheetName = sheetName,
            ReportInterval = interval,
            ReportMinimalTimeForIdleStatusInSec = 120,
            UserLimitPerRequest = 1,
            ReportDownloadResultSplitType = ReportDownloadResultSplitType.None
        };
    }

    static ReportInterval Custom(int month, int firstDay, int lastDay)
    {
        // Covers whole days of 2025: the end is the last millisecond of lastDay, so Custom(11, 2,
        // 4) runs from 2 November 00:00 to 4 November 23:59:59.999.
        return new ReportInterval { Type = ReportIntervalType.Custom, CustomStartDay = new DateTime(2025, month, firstDay), CustomEndDay = new DateTime(2025, month, lastDay, 23, 59, 59, 999) };
    }

    // As the manual tab makes it, the statuses taken from its event.
    ReportDownloader Downloader(Guid authCode, string apiAddress, string restApiAddress, Job job)
    {
        // Each downloader gets its own CancellationTokenSource; the handler records every status
        // in the order reported.
        return new ReportDownloader(authCode, apiAddress, restApiAddress, job, new CancellationTokenSource(), (sender, e) => { lock (statuses) statuses.Add(e.Status); });
    }

    void Download(WorktrackerStandIn standIn, Job job)
    {
        Downloader(standIn.AuthCode, standIn.ApiAddress, standIn.RestApiAddress, job).Start();
    }

    string[] Lines(string fileName)
    {
        // Reads a file from this test's output folder; throws when the download did not write it.
        return File.ReadAllLines(Path.Combine(output, fileName));
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all nested controls and requires exactly one with that name.
        return (T)parent.Controls.Find(name, true).Single();
    }

    // Shows the manual tab with the settings given, as the tool's tab page does, and waits for its
    // load to end.
    static ManualReportDownloader ShowManualTab(Form form, Guid authCode, string apiAddress)
    {
        // The settings are set before the tab is created, so its load uses this server and auth
        // code.
        ToolSettings.AuthCode = authCode;
        ToolSettings.ApiAddress = apiAddress;
        // Installs a Windows Forms context so work the tab posts back to its UI thread runs in the
        // DoEvents loop below.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        var tab = new ManualReportDownloader();
        form.Controls.Add(tab);
        form.Show();
        var end = DateTime.Now.AddSeconds(30);
        // The progress bar shows while the tab loads; the loop pumps messages until it hides or 30
        // seconds pass and returns the tab either way, leaving a hang for the assertions to
        // report.
        while (Find<ProgressBar>(tab, "progressBar1").Visible && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return tab;
    }

    [Fact]
    public void ManualTabLoadsDefinitionsAndFavourites_RestoresTheLastSettings()
    {
        // Saved as the last manual settings: definition 2, sheet Totals, workers 12 and 14 and the
        // previous three days.
        var saved = CustomJob(2, "Totals", new ReportInterval { Type = ReportIntervalType.PreviousDays, PreviousDaysAmount = 3 });
        saved.ReportWorkerIds = new[] { 12, 14 };
        XmlPersistenceManager.SaveToFile(AppDomain.CurrentDomain.BaseDirectory + "AdhocConfig.xml", saved, SerializerType.XmlDataContract, true);
        using (var standIn = new WorktrackerStandIn())
        using (var form = new Form())
        {
            var tab = ShowManualTab(form, standIn.AuthCode, standIn.ApiAddress);

            var reports = Find<ComboBox>(tab, "ddlReports");
            // Definitions are listed by name, with the saved id 2 selected and the worker ids
            // joined by a comma and a space.
            Assert.Equal(new[] { "Work records", "Work summary" }, reports.Items.Cast<ComboItem>().Select(item => item.Text));
            Assert.Equal(2, reports.SelectedValue);
            Assert.Equal("Totals", Find<TextBox>(tab, "tbSheetName").Text);
            Assert.Equal("12, 14", Find<TextBox>(tab, "tbUserIds").Text);
            Assert.Equal(3, Find<NumericUpDown>(tab, "nudPreviousDays").Value);
            Assert.True(Find<Button>(tab, "btnDownloadReport").Enabled);

            // Switching the target type refills the same combo box with the favourite reports.
            Find<ComboBox>(tab, "ddlTargetTypes").SelectedValue = (int)TargetType.FavoriteReport;
            Assert.Equal(new[] { "Attendance (standard report)", "Development in November" }, reports.Items.Cast<ComboItem>().Select(item => item.Text));
        }
    }

    // One empty list still loads the tab: no definitions and nothing saved yet, or a saved
    // favourite report while there are no favourites.
    [Theory]
    [InlineData("Definitions", TargetType.FavoriteReport, "Attendance (standard report)")]
    [InlineData("FavoriteReports", TargetType.CustomReport, "Work records")]
    public void ManualTabLoadsWithOneEmptyList(string emptyList, TargetType other, string firstOfOther)
    {
        var data = JObject.Parse(File.ReadAllText(WorktrackerStandIn.Company));
        // Replaces one list of the company data with an empty array and serves that copy from a
        // temp file.
        data[emptyList] = new JArray();
        var dataFile = Path.Combine(Path.GetTempPath(), "crd-company-" + Guid.NewGuid().ToString("N") + ".json");
        File.WriteAllText(dataFile, data.ToString());
        var adhocConfig = AppDomain.CurrentDomain.BaseDirectory + "AdhocConfig.xml";
        // Without saved settings the tab starts on the empty definitions; in the other case the
        // saved job names favourite 101, which the empty favourite list lacks.
        File.Delete(adhocConfig);
        if (other == TargetType.CustomReport)
        {
            var saved = CustomJob(0, "Totals", new ReportInterval { Type = ReportIntervalType.Yesterday });
            saved.FavoriteReportId = 101;
            XmlPersistenceManager.SaveToFile(adhocConfig, saved, SerializerType.XmlDataContract, true);
        }
        using (var standIn = new WorktrackerStandIn(dataFile: dataFile))
        using (var form = new Form())
        {
            var tab = ShowManualTab(form, standIn.AuthCode, standIn.ApiAddress);

            // The tab finishes loading and stays usable, but with the list in use empty nothing
            // can be downloaded.
            Assert.True(Find<FlowLayoutPanel>(tab, "flowLayoutPanel1").Enabled);
            Assert.False(Find<Button>(tab, "btnDownloadReport").Enabled);
            // The other list still loaded, and its first entry is shown.
            Find<ComboBox>(tab, "ddlTargetTypes").SelectedValue = (int)other;
            Assert.Equal(firstOfOther, Find<ComboBox>(tab, "ddlReports").Text);
        }
        File.Delete(dataFile);
    }

    [Theory]
    [InlineData(true, "Failed to get custom report definitions. Invalid AuthCode")]
    [InlineData(false, "Failed to get custom report definitions. Please check the ApiAddress or AuthCode")]
    public void ManualTabShowsWhyTheDefinitionsFailed(bool apiReachable, string text)
    {
        using (var standIn = new WorktrackerStandIn())
        using (var form = new Form())
        {
            // A new random auth code against the running server, or the right code against a free
            // port nobody listens on; the label must tell the two apart.
            var tab = apiReachable
                ? ShowManualTab(form, Guid.NewGuid(), standIn.ApiAddress)
                : ShowManualTab(form, standIn.AuthCode, $"http://127.0.0.1:{WorktrackerStandIn.FreePort()}/api.asmx");

            Assert.Equal(text, Find<Label>(tab, "lblResult").Text);
            Assert.False(Find<Button>(tab, "btnDownloadReport").Enabled);
        }
    }

    [Fact]
    public void CustomReport_UserAndGroupIdsInBatches_DailyFilesWithHeaders_Compressed_HiddenSheetBeside()
    {
        // November 2 to 4 of 2025 for user 13 and group 2, split by day, asking for server-side
        // compression.
        var job = CustomJob(2, "Records", Custom(11, 2, 4));
        job.ReportWorkerIds = new[] { 13 };
        job.ReportWorkerGroupIds = new[] { 2 };
        job.ReportDownloadResultSplitType = ReportDownloadResultSplitType.Daily;
        job.IsServerSideCompressionRequired = true;
        using (var standIn = new WorktrackerStandIn())
        {
            Download(standIn, job);
            // Run twice into the same folder; each expected row appears once, so the second run
            // does not add to the first's files.
            Download(standIn, job);
        }

        // Downloaded twice: users 13, then 11 and 12 of group 2 and its subgroup, one request each.
        Assert.Equal(new[] { RecordsHeader, "11;Anna Nagy;2025.11.02 08:00:00.0000000;07:30:00.0000000;Alpha", "12;Bela Kiss;2025.11.02 09:00:00.0000000;06:45:30.0000000;\"Beta \"\"core\"\"\"" },
            Lines("Work summary_20251102_20251102.csv"));
        // A name holding the semicolon separator is quoted, like the project holding quotes the
        // day before, whose quotes are doubled.
        Assert.Equal(new[] { RecordsHeader, "13;\"Cili Toth; sales\";2025.11.03 10:00:00.0000000;04:00:00.0000000;Customers", "11;Anna Nagy;2025.11.03 08:15:00.0000000;08:00:00.0000000;Alpha" },
            Lines("Work summary_20251103_20251103.csv"));
        Assert.Equal(new[] { RecordsHeader, "12;Bela Kiss;2025.11.04 07:30:00.0000000;08:30:00.0000000;Beta" },
            Lines("Work summary_20251104_20251104.csv"));
        // The hidden sheet of the last batch, once.
        var note = Lines("Work summary_20251103_20251103.txt");
        // Checks the first, third and fourth of the note's four lines: the data file it belongs
        // to, then the users and records lines.
        Assert.Equal(new[] { "Report data: Work summary_20251103_20251103.csv", "Users: 12", "Records: 0" }, new[] { note[0], note[2], note[3] });
        Assert.Equal(4, note.Length);
        // The compressed answer goes through decompression, and the last status is success.
        Assert.Contains(ReportDownloadStatus.DecompressionInProgress, statuses);
        Assert.Equal(ReportDownloadStatus.DownloadSucceeded, statuses.Last());
    }

    [Fact]
    public void CustomReport_AllWorkersOneByOne_IntoOneFixedNamedFileWithOneHeader()
    {
        var job = CustomJob(1, "Records", new ReportInterval { Type = ReportIntervalType.Yesterday });
        // Fix takes ReportFileName as the whole name, giving yesterday.csv.
        job.ReportFileNameType = ReportFileNameType.Fix;
        job.ReportFileName = "yesterday";
        using (var standIn = new WorktrackerStandIn())
            Download(standIn, job);

        // The hierarchy's workers in its order (12, 11, 13, 14); 13 has no record yesterday.
        var yesterday = DateTime.Today.AddDays(-1).ToString("yyyy.MM.dd");
        // One header although each worker was fetched in a request of its own.
        Assert.Equal(new[]
        {
            RecordsHeader,
            $"12;Bela Kiss;{yesterday} 09:30:00.0000000;07:00:00.0000000;Beta",
            $"11;Anna Nagy;{yesterday} 08:00:00.0000000;08:00:00.0000000;Alpha",
            $"14;Dani Szabo;{yesterday} 06:00:00.0000000;09:00:00.0000000;Support"
        }, Lines("yesterday.csv"));
        Assert.Equal(ReportDownloadStatus.DownloadSucceeded, statuses.Last());
    }

    [Fact]
    public void FavouriteReport_RunsOnceOverItsOwnPeriodAndUsers()
    {
        var job = CustomJob(0, "Totals", new ReportInterval { Type = ReportIntervalType.Yesterday });
        // Definition id 0 and a favourite id: the favourite brings its own period and users.
        job.FavoriteReportId = 101;
        using (var standIn = new WorktrackerStandIn())
            Download(standIn, job);

        // The file name takes yesterday from the job's interval, while the rows come from the
        // favourite's own November 2025 period.
        var day = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
        Assert.Equal(new[]
        {
            "UserId;Name;FirstStart;Worked;Records",
            "11;Anna Nagy;2025.11.02 08:00:00.0000000;15:30:00.0000000;2",
            "12;Bela Kiss;2025.11.02 09:00:00.0000000;15:15:30.0000000;2"
        }, Lines($"Development in November_{day}_{day}.csv"));
        Assert.Equal(ReportDownloadStatus.DownloadSucceeded, statuses.Last());
    }

    [Fact]
    public void Download_InvalidAuthCodeOrUnreachableApi_FailsAtThePrerequisites()
    {
        var job = CustomJob(1, "Records", Custom(11, 1, 30));
        using (var standIn = new WorktrackerStandIn())
        {
            Downloader(Guid.NewGuid(), standIn.ApiAddress, standIn.RestApiAddress, job).Start();
            Downloader(standIn.AuthCode, $"http://127.0.0.1:{WorktrackerStandIn.FreePort()}/api.asmx", standIn.RestApiAddress, job).Start();
        }

        // Each downloader stops at this first status, and no output folder is ever created.
        Assert.Equal(new[] { ReportDownloadStatus.GetReportPreRequisitesFailed, ReportDownloadStatus.GetReportPreRequisitesFailed }, statuses.ToArray());
        Assert.False(Directory.Exists(output));
    }

    [Fact]
    public void Download_SheetTheReportLacks_IsReportedAndNoFileWritten()
    {
        // Definition 2 is asked for a sheet named Overview, which it lacks.
        var job = CustomJob(2, "Overview", Custom(11, 1, 30));
        job.UserLimitPerRequest = 0;
        using (var standIn = new WorktrackerStandIn())
            Download(standIn, job);

        Assert.Equal(ReportDownloadStatus.SheetDoesNotExist, statuses.Last());
        Assert.DoesNotContain(ReportDownloadStatus.DownloadSucceeded, statuses);
        // The output folder exists but holds no file.
        Assert.Empty(Directory.GetFiles(output));
    }

    [Fact]
    public void Download_AnswerThatIsNotBson_FailsWithoutRetry()
    {
        var port = WorktrackerStandIn.FreePort();
        var listener = new HttpListener();
        // A local listener that answers every request with an HTML page in place of the BSON
        // report.
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var requests = 0;
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                // Once the listener is closed below, this loop ends.
                var context = listener.GetContext();
                requests++;
                var body = Encoding.UTF8.GetBytes("<html>Service unavailable</html>");
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        try
        {
            var job = CustomJob(1, "Records", Custom(11, 1, 30));
            job.UserLimitPerRequest = 0;
            using (var standIn = new WorktrackerStandIn())
                Downloader(standIn.AuthCode, standIn.ApiAddress, $"http://127.0.0.1:{port}/restapi/", job).Start();
        }
        finally
        {
            listener.Close();
        }

        // A single request shows the failure was not retried.
        Assert.Equal(1, requests);
        Assert.Equal(ReportDownloadStatus.DeserializationFailed, statuses.Last());
    }

    [Fact]
    public void Download_CancelledWhileTheServerWorks_StopsAtOnce()
    {
        var job = CustomJob(1, "Records", Custom(11, 1, 30));
        job.UserLimitPerRequest = 0;
        using (var standIn = new WorktrackerStandIn(delay: 5000))
        {
            var downloader = Downloader(standIn.AuthCode, standIn.ApiAddress, standIn.RestApiAddress, job);
            var download = new Thread(downloader.Start);
            download.Start();
            var end = DateTime.Now.AddSeconds(30);
            // Polls a copy of the statuses until execution has started, or 30 seconds pass.
            while (!statuses.ToArray().Contains(ReportDownloadStatus.ReportExecutionStarted) && DateTime.Now < end)
                Thread.Sleep(20);
            // The half-second pause puts the Stop call inside the server's delay.
            Thread.Sleep(500);
            downloader.Stop();

            // The report would take 10 s to arrive; Stop aborts the request instead.
            Assert.True(download.Join(3000));
        }

        Assert.Equal(ReportDownloadStatus.ManuallyCancelled, statuses.Last());
        // No report file is left behind.
        Assert.False(File.Exists(Path.Combine(output, "Work records_20251101_20251130.csv")));
    }

    [Fact]
    public void Download_StoppedWhileWaitingToRetry_StopsAtOnce()
    {
        var job = CustomJob(1, "Records", Custom(11, 1, 30));
        job.UserLimitPerRequest = 0;
        using (var standIn = new WorktrackerStandIn())
        {
            // Nothing listens at the REST address, so the download waits a minute before its retry.
            var downloader = Downloader(standIn.AuthCode, standIn.ApiAddress, $"http://127.0.0.1:{WorktrackerStandIn.FreePort()}/restapi/", job);
            var download = new Thread(downloader.Start);
            download.Start();
            var end = DateTime.Now.AddSeconds(30);
            // Waits for the status of the failed first attempt, then stops during the wait before
            // the retry.
            while (!statuses.ToArray().Contains(ReportDownloadStatus.FailedRetryGetReport) && DateTime.Now < end)
                Thread.Sleep(20);
            downloader.Stop();

            // Joining within 3 s shows the minute's wait is cut short.
            Assert.True(download.Join(3000));
        }

        Assert.Equal(ReportDownloadStatus.ManuallyCancelled, statuses.Last());
    }
}
