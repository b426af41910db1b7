/*
 * Tests the Windows Forms tool and its download helpers. The window tests go through RunAsTool,
 * which runs a static method in a new application domain based in a temp copy of the build output
 * and configured by the copied tool config, so settings are read from and saved to the copy only;
 * the method passes strings out with Note, and the check callback reads them with GetData once
 * DoCallBack returns. The helper tests call DateHelper, OrganizationHierarchyHelper, ExcelHelper,
 * Other and ByteArrayHelper directly with fixed or date-relative inputs and compare exact results.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using CustomReportDownloaderTool;
using CustomReportDownloaderTool.BLL.ReportDownloadHelper;
using CustomReportDownloaderTool.CalvaTro;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.UserControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Xunit;

// The tests share the output folder's files, and Mono's Windows Forms is not safe to drive from
// several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolTests
{
    /// <summary>
    /// A well-formed GUID string, the valid auth code written to configs and expected back from
    /// Settings.
    /// </summary>
    const string AuthCode = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";

    /// <summary>
    /// As an administrator ServiceConfigurator.Init reads the service manager; where it does not
    /// answer (Mono without the stand-ins of stubs/), Init ends the process, so such a test cannot run.
    /// </summary>
    class ServiceConfiguratorFactAttribute : FactAttribute
    {
        /// <summary>
        /// For a non-administrator Skip stays unset and the test runs; as an administrator the
        /// service manager is queried once, and any failure marks the test skipped.
        /// </summary>
        public ServiceConfiguratorFactAttribute()
        {
            if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
                return;
            try
            {
                // Looks through the assemblies the tool references for ServiceController; First
                // throws when none has it, which also leads to the skip.
                var controller = typeof(ServiceConfigurator).Assembly.GetReferencedAssemblies()
                    .Select(name => { try { return Assembly.Load(name).GetType("System.ServiceProcess.ServiceController"); } catch { return null; } })
                    .First(type => type != null);
                // Any exception from the query, including one wrapped by Invoke, is caught below.
                controller.GetMethod("GetServices", Type.EmptyTypes).Invoke(null, null);
            }
            catch
            {
                Skip = "Run as an administrator: the service manager does not answer here, and ServiceConfigurator.Init would end the process";
            }
        }
    }

    /// <summary>
    /// Runs body in an application domain set up as the tool's process is: based in a copy of the
    /// built programs (the folder the settings are saved in) and configured by the tool's config.
    /// </summary>
    static void RunAsTool(Action<string> prepare, CrossAppDomainDelegate body, Action<string, AppDomain> check)
    {
        // The folder path ends with a separator so later code can append file names directly.
        var dir = Path.Combine(Path.GetTempPath(), "ToolTests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        // Every program and config is copied, the service's config included, since saving settings
        // writes it too.
        foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".config"))
                File.Copy(file, dir + Path.GetFileName(file));
        // Runs before the domain exists, so config edits are in place when the domain first reads
        // its settings.
        prepare(dir);
        // ApplicationBase and ConfigurationFile make the domain load programs from the copy and
        // read the copied tool config.
        var domain = AppDomain.CreateDomain("tool", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = dir + "CustomReportDownloaderTool.exe.config" });
        try
        {
            // The body runs inside the new domain; results come back only through that domain's
            // data, which check reads with GetData.
            domain.DoCallBack(body);
            check(dir, domain);
        }
        finally
        {
            // The domain is unloaded before its folder is deleted, whether or not body or check
            // threw.
            AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }
    }

    static void Note(string name, object value)
    {
        // Stored in the domain running the code, which inside a body is the tool domain; strings
        // pass back across the domain boundary.
        AppDomain.CurrentDomain.SetData(name, value);
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        // Searches all descendants; Single fails when the name is missing or repeated, so a
        // renamed control fails the test.
        return (T)parent.Controls.Find(name, true).Single();
    }

    static IEnumerable<Control> Descendants(Control parent)
    {
        // Depth-first, each control before its own children.
        return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }

    static void CreateMainWindow()
    {
        // The form is constructed but never shown; counting each control type gives "1,1,1" when
        // each occurs exactly once.
        using (var form = new Form1())
        {
            var types = Descendants(form).Select(control => control.GetType()).ToList();
            Note("controls", string.Join(",", new[] { typeof(ServiceConfigurator), typeof(ManualReportDownloader), typeof(AutomaticReportDownloadConfigurator) }
                .Select(type => types.Count(t => t == type))));
            // Settings are read after construction, so the test compares them with what prepare
            // wrote into the tool config.
            Note("settings", string.Join("|", Settings.AuthCode, Settings.ApiAddress, Settings.RestApiAddress, Settings.ServiceName));
        }
    }

    static void EditAndSaveSettings()
    {
        using (var form = new Form1())
        {
            // Shown and then pumped once with DoEvents so load-time handlers have run before the
            // controls are read.
            form.Show();
            Application.DoEvents();
            var settings = Find<ServiceConfigurator>(form, "serviceConfigurator1");
            var authCode = Find<TextBox>(settings, "settingtbAuthCode");
            var apiAddress = Find<TextBox>(settings, "settingtbApiAddress");
            var save = Find<Button>(settings, "settingBtnSave");
            var result = Find<Label>(settings, "settingResult");
            // The ErrorProvider for the API address is private to ServiceConfigurator and read by
            // reflection.
            var apiMark = (ErrorProvider)typeof(ServiceConfigurator).GetField("errorSettingtbApiAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(settings);
            // With the shipped blank settings, Save is disabled, a message asks for basic data,
            // and the API address error is a single space.
            Note("blank", save.Enabled + "|" + result.Text + "|" + apiMark.GetError(apiAddress));

            // Every field is filled, but the auth code is not a GUID.
            authCode.Text = "not-a-guid";
            apiAddress.Text = "http://127.0.0.1:1/api.asmx";
            Find<TextBox>(settings, "settingtbRestApiAddress").Text = "http://127.0.0.1:1/restapi/";
            Find<TextBox>(settings, "settingtbServiceName").Text = "CrdTestService";
            // The config text before the click, compared afterwards to show that a failed save
            // leaves the file untouched.
            var config = File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            save.PerformClick();
            // Expected: an auth-code format message, no API address error, and an unchanged
            // config.
            Note("malformed", result.Text + "|" + apiMark.GetError(apiAddress) + "|" + (config == File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)));

            // With a valid GUID the save goes through, updating the static Settings as well as the
            // config files checked later.
            authCode.Text = AuthCode;
            save.PerformClick();
            Note("saved", result.Text);
            Note("settings", string.Join("|", Settings.AuthCode, Settings.ApiAddress, Settings.RestApiAddress, Settings.ServiceName));
        }
    }

    [Fact]
    public void MainWindow_HoldsTheThreeControlsAndLoadsSettingsFromTheToolConfig()
    {
        RunAsTool(dir =>
        {
            // OpenExeConfiguration opens the copied CustomReportDownloaderTool.exe.config.
            var config = ConfigurationManager.OpenExeConfiguration(dir + "CustomReportDownloaderTool.exe");
            config.AppSettings.Settings["AuthCode"].Value = AuthCode;
            config.AppSettings.Settings["ApiAddress"].Value = "http://127.0.0.1:1/api.asmx";
            config.AppSettings.Settings["RestApiAddress"].Value = "http://127.0.0.1:1/restapi/";
            config.AppSettings.Settings["ServiceName"].Value = "CrdTestService";
            config.Save();
        }, CreateMainWindow, (dir, tool) =>
        {
            Assert.Equal("1,1,1", tool.GetData("controls"));
            Assert.Equal(AuthCode + "|http://127.0.0.1:1/api.asmx|http://127.0.0.1:1/restapi/|CrdTestService", tool.GetData("settings"));
        });
    }

    /// <summary>
    /// Uses the fact above, since showing the form runs ServiceConfigurator.Init.
    /// </summary>
    [ServiceConfiguratorFact]
    public void Settings_BlankAndMalformedBlockSave_SaveWritesBothConfigsAndSettings()
    {
        RunAsTool(dir => { }, EditAndSaveSettings, (dir, tool) =>
        {
            Assert.Equal("False|Please provide basic data for the tool| ", tool.GetData("blank"));
            Assert.Equal("Invalid format for AuthCode||True", tool.GetData("malformed"));
            Assert.Equal("AppSettings have been successfully updated", tool.GetData("saved"));
            Assert.Equal(AuthCode + "|http://127.0.0.1:1/api.asmx|http://127.0.0.1:1/restapi/|CrdTestService", tool.GetData("settings"));
            // The same four values must land in both the tool's and the service's config in the
            // copy.
            foreach (var program in new[] { "CustomReportDownloaderTool.exe", "CustomReportDownloaderService.exe" })
            {
                var appSettings = ConfigurationManager.OpenExeConfiguration(dir + program).AppSettings.Settings;
                Assert.Equal(AuthCode + "|http://127.0.0.1:1/api.asmx|http://127.0.0.1:1/restapi/|CrdTestService",
                    string.Join("|", appSettings["AuthCode"].Value, appSettings["ApiAddress"].Value, appSettings["RestApiAddress"].Value, appSettings["ServiceName"].Value));
            }
        });
    }

    static KeyValuePair<DateTime, DateTime> Interval(ReportIntervalType type, int? previousDays = null)
    {
        // Single fails when the result holds no pair or several, so this serves interval types
        // giving one period.
        return DateHelper.GetStartEndDays(new Job { ReportInterval = new ReportInterval { Type = type, PreviousDaysAmount = previousDays } }).Single();
    }

    [Fact]
    public void DateHelper_IntervalsEndAtTheLastMillisecond_DailySplitGivesOneIntervalPerDay()
    {
        var today = DateTime.Today;
        var monthStart = new DateTime(today.Year, today.Month, 1);
        // Integer division gives the quarter's first month: for August, (8 - 1) / 3 * 3 + 1 = 7,
        // July.
        var quarterStart = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
        var yearStart = new DateTime(today.Year, 1, 1);
        // The last millisecond of today, the end of every interval that runs to the present.
        var endOfToday = today.AddDays(1).AddMilliseconds(-1);
        // ThisWeek starts on a Monday at most six days back and ends at the end of today.
        var thisWeek = Interval(ReportIntervalType.ThisWeek);
        Assert.Equal(DayOfWeek.Monday, thisWeek.Key.DayOfWeek);
        Assert.InRange((today - thisWeek.Key).Days, 0, 6);
        Assert.Equal(endOfToday, thisWeek.Value);
        // LastWeek is the seven days before that Monday, ending one millisecond before it.
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(thisWeek.Key.AddDays(-7), thisWeek.Key.AddMilliseconds(-1)), Interval(ReportIntervalType.LastWeek));
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(today.AddDays(-1), today.AddMilliseconds(-1)), Interval(ReportIntervalType.Yesterday));
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(quarterStart, endOfToday), Interval(ReportIntervalType.ThisQuarter));
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(monthStart.AddMonths(-1), monthStart.AddMilliseconds(-1)), Interval(ReportIntervalType.LastMonth));
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(quarterStart.AddMonths(-3), quarterStart.AddMilliseconds(-1)), Interval(ReportIntervalType.LastQuarter));
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(yearStart.AddYears(-1), yearStart.AddMilliseconds(-1)), Interval(ReportIntervalType.LastYear));
        // PreviousDays counts back from today's midnight: 7 gives a start seven days ago, with
        // today included up to its end.
        Assert.Equal(new KeyValuePair<DateTime, DateTime>(today.AddDays(-7), endOfToday), Interval(ReportIntervalType.PreviousDays, 7));
        // Without an amount, PreviousDays yields null rather than an interval.
        Assert.Null(DateHelper.GetStartEndDays(new Job { ReportInterval = new ReportInterval { Type = ReportIntervalType.PreviousDays } }));

        // A custom range split daily gives one pair per day in order, 29 February of the leap year
        // included, each ending at that day's last millisecond.
        var days = DateHelper.GetStartEndDays(new Job
        {
            ReportInterval = new ReportInterval { Type = ReportIntervalType.Custom, CustomStartDay = new DateTime(2024, 2, 28), CustomEndDay = new DateTime(2024, 3, 1) },
            ReportDownloadResultSplitType = ReportDownloadResultSplitType.Daily
        });
        Assert.Equal(new[] { new DateTime(2024, 2, 28), new DateTime(2024, 2, 29), new DateTime(2024, 3, 1) }, days.Keys);
        Assert.Equal(days.Keys.Select(day => day.AddDays(1).AddMilliseconds(-1)), days.Values);
    }

    [Fact]
    public void OrganizationHierarchyHelper_WorkerIdsAreBatchedByTheUserLimit()
    {
        List<List<int>> batches;
        // Limits 0 and 4, the worker count, leave one batch; 2 makes pairs.
        foreach (var limit in new[] { 0, 2, 4 })
        {
            // With worker ids set on the job, batching succeeds even with an empty GUID and null
            // as the other argument.
            Assert.True(OrganizationHierarchyHelper.GetWorkIdLists(Guid.Empty, null, new Job { ReportWorkerIds = new[] { 1, 2, 3, 4 }, UserLimitPerRequest = limit }, out batches));
            Assert.Equal(limit == 2 ? new[] { "1,2", "3,4" } : new[] { "1,2,3,4" }, batches.Select(batch => string.Join(",", batch)));
        }
        Assert.True(OrganizationHierarchyHelper.GetWorkIdLists(Guid.Empty, null, new Job { ReportWorkerIds = new[] { 5, 6, 7 }, UserLimitPerRequest = 2 }, out batches));
        // An uneven count leaves a shorter last batch.
        Assert.Equal(new[] { "5,6", "7" }, batches.Select(batch => string.Join(",", batch)));
    }

    static DataTable Table(params object[][] rows)
    {
        // A five-column table named Main whose column types are given as type names; the last
        // names no loadable type, yet its cells still come out as text.
        return new DataTable
        {
            TableName = "Main",
            Columns = new[] { "System.String", "System.TimeSpan", "System.DateTime", "System.Int32", "No.Such.Type" }
                .Select((type, i) => new DataColumn { ColumnName = "c" + i, DataType = type }).ToArray(),
            Rows = rows.Select(cells => new DataRow { Cells = cells }).ToArray()
        };
    }

    [Fact]
    public void ExcelHelper_QuotesAndFlattensCells_FormatsDurationsAndDates()
    {
        List<string> rows;
        // Worked cells: "a\"b;c" holds a quote and the separator, so it is quoted with the quote
        // doubled; 5400000 ms in the TimeSpan column is 01:30:00; the line breaks in the last cell
        // become spaces.
        var table = Table(new object[] { "a\"b;c", 5400000d, new DateTime(2024, 1, 2, 3, 4, 5), 7L, "line1\r\nline2\nline3" },
            new object[] { null, -3600000d, null, null, 1.5 });
        // false keeps the header row of column names, joined with semicolons.
        Assert.True(ExcelHelper.TryCreateCsvFromReport(table, out rows, false));
        Assert.Equal(new[] { "c0;c1;c2;c3;c4", "\"a\"\"b;c\";01:30:00.0000000;2024.01.02 03:04:05.0000000;7;line1 line2 line3", ";-01:00:00.0000000;;;1.5" }, rows);
        // true leaves the header out, so only the two data rows remain.
        Assert.True(ExcelHelper.TryCreateCsvFromReport(table, out rows, true));
        Assert.Equal(2, rows.Count);

        // A hidden sheet: its first row holds the file extension, its cells may name the CSV file.
        rows = new List<string>();
        // With the hidden-sheet flag the first row is not output; the placeholder in the formula
        // is replaced by the given file name, and the cell is quoted with its inner quotes
        // doubled.
        ExcelHelper.AddRows(rows, new[] { new DataRow { Cells = new object[] { "xlsx" } }, new DataRow { Cells = new object[] { "=HYPERLINK(\"#CustomReportDownloaderToolSourceFilePath#\")" } } },
            new[] { typeof(string) }, true, "Sales.csv");
        Assert.Equal(new[] { "\"=HYPERLINK(\"\"Sales.csv\"\")\"" }, rows);
    }

    [Fact]
    public void Other_FileNameIsSuffixedOrFixed_InACreatedFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "ToolTests-" + Guid.NewGuid().ToString("N"), "reports");
        try
        {
            string path;
            // Suffix names are "<report>_<start yyyyMMdd>_<end yyyyMMdd>_<suffix>.csv", a blank
            // suffix dropping out with its underscore; Fix names use the given name, adding .csv
            // only when it is missing.
            foreach (var name in new[] { Tuple.Create(ReportFileNameType.Suffix, "x", "Sales_20240101_20240131_x.csv"), Tuple.Create(ReportFileNameType.Suffix, " ", "Sales_20240101_20240131.csv"),
                Tuple.Create(ReportFileNameType.Fix, "Fixed", "Fixed.csv"), Tuple.Create(ReportFileNameType.Fix, "Fixed.csv", "Fixed.csv") })
            {
                var job = new Job { ReportOutputPath = dir, ReportFileNameType = name.Item1, ReportFileName = name.Item2 };
                // The end time 23:59:59 still yields the date 20240131.
                Assert.True(Other.TryGetFilePath(job, "Sales", new DateTime(2024, 1, 1), new DateTime(2024, 1, 31, 23, 59, 59), out path));
                Assert.Equal(Path.Combine(dir, name.Item3), path);
            }
            // The output folder, nested inside a folder that did not exist, was created by
            // TryGetFilePath.
            Assert.True(Directory.Exists(dir));
        }
        finally
        {
            // Deletes the GUID folder, removing the created reports folder with it.
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }
    }

    [Fact]
    public void ByteArrayHelper_GzippedBsonReportIsReadBackWithItsCellTypes()
    {
        // The report goes through the encoding steps read back below: Json.NET BSON, then gzip.
        var sent = new DataCollectorReport { ResultSet = new DataSet { Tables = new[] { Table(new object[] { "a", 5400000d, new DateTime(2024, 1, 2, 3, 4, 5), 7, null }) } } };
        var bson = new MemoryStream();
        using (var writer = new BsonDataWriter(bson))
            new JsonSerializer().Serialize(writer, sent);
        var gzip = new MemoryStream();
        // The GZipStream is disposed before gzip.ToArray so all compressed data has been written.
        using (var zip = new GZipStream(gzip, CompressionMode.Compress))
            zip.Write(bson.ToArray(), 0, bson.ToArray().Length);

        DataCollectorReport report;
        Assert.True(ByteArrayHelper.DeserializeReportArray(ByteArrayHelper.GetDecompressedArray(gzip.ToArray()), out report));
        var table = report.ResultSet.Tables.Single();
        Assert.Equal("Main", table.TableName);
        // The column type survives as its type name, so the CSV formats the duration again.
        Assert.Equal("System.TimeSpan", table.Columns[1].DataType);
        List<string> rows;
        Assert.True(ExcelHelper.TryCreateCsvFromReport(table, out rows, true));
        // true skips the header; the null last cell gives an empty field at the end.
        Assert.Equal("a;01:30:00.0000000;2024.01.02 03:04:05.0000000;7;", rows.Single());

        // Compressed bytes given straight to the deserializer yield false rather than an
        // exception.
        Assert.False(ByteArrayHelper.DeserializeReportArray(gzip.ToArray(), out report));
    }
}
