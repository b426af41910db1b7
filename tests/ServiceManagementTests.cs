/*
 * Drives the tool's Windows Forms UI end to end. Each test instance copies the built assemblies
 * into a fresh temp directory, points the service store and PATH at the test setup, and writes
 * both programs' config files. It then runs the tool's executable inside a separate application
 * domain rooted in that copy. Scenarios run on the UI thread once the main form goes idle: they
 * find controls by name, click them and answer modal boxes from a timer, and any failure inside
 * the domain is carried back as text and asserted here. Dispose stops any service still holding a
 * lock file, then deletes this instance's folders.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using CustomReportDownloaderTool;
using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.UserControls;
using GenericFramework;
using Newtonsoft.Json.Linq;
using Xunit;
using Timer = System.Windows.Forms.Timer;

// The service panel and the Automatic tab of the tool started as its Program.Main
// starts it (in an application domain based in a copy of the built programs), against the
// stand-ins of stubs/ (sc.exe on PATH, a service store of the test's own) and the worktracker
// stand-in.
public class ServiceManagementTests : IDisposable
{
    /// <summary>
    /// Two directories above the test assembly's base directory; the stubs and out folders are
    /// resolved from here.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
    /// <summary>
    /// Ends with a directory separator, so later code joins file names by plain concatenation, as
    /// in dir + "shadow".
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "crd-tool-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
    readonly string store = Path.Combine(Path.GetTempPath(), "crd-services-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Eight hex characters of a GUID give each test instance its own service name, so runs never
    /// share a service entry.
    /// </summary>
    readonly string service = "CrdTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>
    /// Set only by StartWorktracker; Dispose kills it when it is non-null.
    /// </summary>
    Process worktracker;

    /// <summary>
    /// Only an administrator gets the service panel.
    /// </summary>
    class AdministratorFactAttribute : FactAttribute
    {
        /// <summary>
        /// Skip is set in the constructor, so xUnit reports the test as skipped rather than failed
        /// when the current Windows identity is not in the built-in Administrators role.
        /// </summary>
        public AdministratorFactAttribute()
        {
            if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
                Skip = "The service panel is shown to administrators only";
        }
    }

    public ServiceManagementTests()
    {
        // Only .dll, .exe and .config files are copied. The tool's domain uses this copy as its
        // base, so config saves, jobs and logs land in dir instead of the build output.
        Directory.CreateDirectory(dir);
        foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".config"))
                File.Copy(file, dir + Path.GetFileName(file));
        // Process-wide, so it is also inherited by sc.exe and by every other process started after
        // this point.
        Environment.SetEnvironmentVariable("WINDOWS_SERVICES_DIR", store);
        var bin = Path.Combine(Root, "stubs", "bin");
        // PATH is split on ':' and bin is prepended only when absent, so repeated test instances
        // do not keep lengthening it.
        if (!Environment.GetEnvironmentVariable("PATH").Split(':').Contains(bin))
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        // Gives both config files addresses and the per-test ServiceName before any test body
        // runs; StartWorktracker later rewrites the addresses with its real port.
        SaveSettings("http://127.0.0.1:1/api.asmx", "http://127.0.0.1:1/restapi/");
    }

    public void Dispose()
    {
        // A service the test left running ends with its lock file.
        foreach (var lockFile in Directory.Exists(store) ? Directory.GetFiles(store, "*.lock") : new string[0])
        {
            // Each lock file holds a process id, which is sent SIGTERM. The two-second pause gives
            // the process time to exit and release its files before the directories below are
            // deleted.
            Process.Start("kill", "-TERM " + File.ReadAllText(lockFile).Trim()).WaitForExit();
            Thread.Sleep(2000);
        }
        if (worktracker != null)
            worktracker.Kill();
        // Recursive delete removes the copied programs, config files, logs and reports together.
        Directory.Delete(dir, true);
        if (Directory.Exists(store))
            Directory.Delete(store, true);
    }

    // As the settings tab saves them, into both programs' config files.
    void SaveSettings(string apiAddress, string restApiAddress)
    {
        // The AuthCode comes from the same company.json the worktracker is started with, so the
        // programs' credentials match what it serves.
        var data = JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "Worktracker", "company.json")));
        foreach (var program in new[] { "CustomReportDownloaderTool.exe", "CustomReportDownloaderService.exe" })
        {
            // Opens the .exe.config beside the copied program in dir. Each indexed key must
            // already exist in appSettings, or the indexer returns null and the assignment throws.
            var config = ConfigurationManager.OpenExeConfiguration(dir + program);
            config.AppSettings.Settings["AuthCode"].Value = (string)data["AuthCode"];
            config.AppSettings.Settings["ApiAddress"].Value = apiAddress;
            config.AppSettings.Settings["RestApiAddress"].Value = restApiAddress;
            config.AppSettings.Settings["ServiceName"].Value = service;
            config.Save();
        }
    }

    // The worktracker stand-in on a free loopback port; it says so once it listens.
    void StartWorktracker()
    {
        // Port 0 lets the OS choose a free loopback port. It is read back, and the listener is
        // stopped so the child process can bind the same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Passes the port and the quoted company.json path as arguments. UseShellExecute must be
        // false for standard output to be redirected.
        worktracker = Process.Start(new ProcessStartInfo("mono", Path.Combine(Root, "out", "stubs", "Worktracker.exe") + " " + port + " \"" + Path.Combine(Root, "stubs", "Worktracker", "company.json") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks on the first output line, so the test goes on only after the child has announced
        // that it listens.
        Assert.Contains("listening", worktracker.StandardOutput.ReadLine());
        // The rest of the output is drained and discarded in the background, so the child never
        // blocks writing to a full pipe.
        worktracker.StandardOutput.ReadToEndAsync();
        SaveSettings("http://127.0.0.1:" + port + "/api.asmx", "http://127.0.0.1:" + port + "/restapi/");
    }

    void Install()
    {
        // Registers the service with sc's "binPath= value" argument form. It points at the copied
        // service executable, which therefore reads the config SaveSettings wrote in dir.
        var sc = Process.Start(new ProcessStartInfo("sc.exe", "create \"" + service + "\" binPath= \"" + dir + "CustomReportDownloaderService.exe\"") { UseShellExecute = false, RedirectStandardOutput = true });
        // Output is read to the end before WaitForExit, so a full output pipe cannot stall both
        // processes.
        Assert.Contains("SUCCESS", sc.StandardOutput.ReadToEnd());
        sc.WaitForExit();
    }

    /// <summary>
    /// Polls every 50 ms until the condition holds or the deadline passes. Application.DoEvents
    /// keeps the UI thread's messages flowing meanwhile, and the condition is checked once more at
    /// the end, so it still counts if it turns true right at the deadline. With 30 seconds that is
    /// about 600 polls.
    /// </summary>
    static bool WaitFor(Func<bool> condition, int seconds)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return condition();
    }

    /// <summary>
    /// Runs scenario in an application domain set up as the tool's process; the scenario starts
    /// the tool with Tool, and what fails there fails here.
    /// </summary>
    void RunAsTool(CrossAppDomainDelegate scenario)
    {
        // The new domain gets dir as its base and the tool's config file, so ConfigurationManager
        // and Settings inside it read and write dir's CustomReportDownloaderTool.exe.config.
        var domain = AppDomain.CreateDomain("tool", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = dir + "CustomReportDownloaderTool.exe.config" });
        try
        {
            // Runs the scenario synchronously in the other domain. The delegate must cross the
            // domain boundary, so the scenarios read values such as the service name through the
            // tool's Settings rather than through this instance's fields.
            domain.DoCallBack(scenario);
            // The failure travels as a string, which crosses domains by value. When it is
            // non-null, it becomes the assertion message.
            var failure = (string)domain.GetData("failure");
            Assert.True(failure == null, failure);
        }
        finally
        {
            // Unloaded in finally even when the assertion throws, so each RunAsTool call starts a
            // fresh tool with freshly read config.
            AppDomain.Unload(domain);
        }
    }

    // In the tool's domain: runs the tool's Program.Main and, once its main window is idle, body
    // on the window's thread; then closes the window.
    static void Tool(Action<Form1> body)
    {
        // Declared null first so the lambda can refer to itself when it unsubscribes.
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            // Unsubscribing first makes the body run once. Application.Idle keeps firing,
            // including during the DoEvents calls that WaitFor makes inside the body.
            Application.Idle -= idle;
            // Program.Main's main window is the first open form.
            var form = (Form1)Application.OpenForms[0];
            try
            {
                body(form);
            }
            catch (Exception ex)
            {
                // The exception is recorded rather than rethrown, so the form still closes, the
                // message loop ends and ExecuteAssembly returns.
                AppDomain.CurrentDomain.SetData("failure", ex.ToString());
            }
            form.Close();
        };
        Application.Idle += idle;
        // Runs the copied executable's entry point in this domain and blocks until its message
        // loop ends. The Idle handler is attached beforehand, so it is in place when the loop
        // starts.
        AppDomain.CurrentDomain.ExecuteAssembly(AppDomain.CurrentDomain.BaseDirectory + "CustomReportDownloaderTool.exe");
    }

    static T Find<T>(Control parent, string name) where T : Control
    {
        // Single throws when the name matches no control or several controls in the subtree, so a
        // missing or ambiguous control fails the test.
        return (T)parent.Controls.Find(name, true).Single();
    }

    static void Select(ComboBox combo, string text)
    {
        // FindStringExact returns -1 for unknown text, which clears the selection instead of
        // throwing.
        combo.SelectedIndex = combo.FindStringExact(text);
    }

    static void Click(Control parent, string name)
    {
        var control = Find<Control>(parent, name);
        // Anything that is not a RadioButton is cast to Button, so other control kinds throw
        // InvalidCastException.
        if (control is RadioButton)
            ((RadioButton)control).PerformClick();
        else
            ((Button)control).PerformClick();
    }

    /// <summary>
    /// Does action, answering the message box it shows with answer; returns the box's caption,
    /// or null when none was shown.
    /// </summary>
    static string Answer(DialogResult answer, Action action)
    {
        string caption = null;
        // A Windows Forms timer ticks through the UI thread's message loop. That loop keeps
        // running inside a modal box, so Tick fires while action is blocked waiting for the box.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (box == null)
                return;
            // Setting DialogResult on a modal form closes it, and the tool's code then receives
            // answer as the box's result.
            caption = box.Text.Trim();
            box.DialogResult = answer;
        };
        timer.Start();
        // The caption stays null when no modal form appears during action. The timer is stopped
        // afterwards, so no later box is answered.
        action();
        timer.Stop();
        return caption;
    }

    // Opens the Automatic tab and waits for its load (the worktracker's lists, then the service).
    static AutomaticReportDownloadConfigurator OpenAutomaticTab(Form1 form)
    {
        // Index 2 selects the Automatic tab; the service panel tests below switch to index 0 for
        // the settings panel.
        Find<TabControl>(form, "tabControl1").SelectedIndex = 2;
        var tab = Find<AutomaticReportDownloadConfigurator>(form, "automaticReportDownloadConfigurator1");
        // Loading counts as done once the jobs list holds at least its "<create new job>" entry,
        // or once lblResult is visible, as it is when the service is missing.
        Assert.True(WaitFor(() => Find<ComboBox>(tab, "ddlJobs").Items.Count > 0 || Find<Label>(tab, "lblResult").Visible, 30));
        return tab;
    }

    /// <summary>
    /// Runs one tool session through install, automatic start mode, the credential checks,
    /// switching to LocalSystem and uninstall, reloading the panel to confirm each change
    /// persisted.
    /// </summary>
    [AdministratorFact]
    public void ServicePanel_InstallStartModeLogonAccountUninstall()
    {
        // The account store's password of nobody: "secret".
        File.WriteAllText(dir + "shadow", "nobody:$6$crdtest$x5oLtbl4mnPvHLbmn4PbonIvwscbwxrVzCv3.BglHzNIHpc6JQ83YavdYzj4iMCB8Yi5hV379mZ.CwOcegES3/:20228:0:99999:7:::\n");
        // Process-wide, so the tool's domain and processes started from it see the account file
        // written just above.
        Environment.SetEnvironmentVariable("WINDOWS_SHADOW_FILE", dir + "shadow");
        RunAsTool(() => Tool(form =>
        {
            var panel = Find<ServiceConfigurator>(form, "serviceConfigurator1");
            var result = Find<Label>(panel, "serviceModificationResult");
            var account = Find<Label>(panel, "serviceCredentialChangeResult");
            // No service with the per-test name exists yet, so the panel opens in its failure
            // state.
            Assert.Equal("Failed to load service", result.Text);

            Click(panel, "btnServiceInstall");
            // Inside the domain, Settings.ServiceName comes from dir's tool config, which holds
            // the unique name that SaveSettings wrote.
            Assert.Equal("Successfully installed the following service: " + Settings.ServiceName, result.Text);
            Click(panel, "btnServiceStartAutomatically");
            Assert.Equal("Successfully changed startup type to automatic", result.Text);

            Click(panel, "rbServiceLogonCustomAccount");
            Find<TextBox>(panel, "tbServiceUserName").Text = "no-such-user";
            Find<TextBox>(panel, "tbServicePassword").Text = "secret";
            Click(panel, "btnServiceCredentialChange");
            // Text and colour are joined into one string, so a failure shows both at once.
            Assert.Equal("The provided username/password combination is invalid|" + Color.Red, account.Text + "|" + account.ForeColor);
            Find<TextBox>(panel, "tbServiceUserName").Text = "nobody";
            Find<TextBox>(panel, "tbServicePassword").Text = "wrong";
            Click(panel, "btnServiceCredentialChange");
            // A known user with a wrong password yields the same message as an unknown user.
            Assert.Equal("The provided username/password combination is invalid", account.Text);
            Find<TextBox>(panel, "tbServicePassword").Text = "secret";
            Click(panel, "btnServiceCredentialChange");
            Assert.Equal("Successfully changed service identity", account.Text);

            // The panel read anew from the service manager and WMI.
            panel.Init();
            // After a fresh Init, install and automatic start are disabled because both are
            // already in effect.
            Assert.False(Find<Button>(panel, "btnServiceInstall").Enabled);
            Assert.False(Find<Button>(panel, "btnServiceStartAutomatically").Enabled);
            Assert.True(Find<RadioButton>(panel, "rbServiceLogonCustomAccount").Checked);
            Assert.Equal("nobody", Find<TextBox>(panel, "tbServiceUserName").Text);

            Click(panel, "rbServiceLogonLocalSystem");
            Click(panel, "btnServiceCredentialChange");
            Assert.Equal("Successfully changed service identity", account.Text);
            panel.Init();
            Assert.True(Find<RadioButton>(panel, "rbServiceLogonLocalSystem").Checked);

            Click(panel, "btnServiceUninstall");
            Assert.Equal("Service has been successfully uninstalled", result.Text);
            // Uninstall also blanks ServiceName; the check after the domain unloads confirms that
            // this reached the config file on disk.
            Assert.Equal("", Settings.ServiceName);
        }));
        Assert.Equal("", ConfigurationManager.OpenExeConfiguration(dir + "CustomReportDownloaderTool.exe").AppSettings.Settings["ServiceName"].Value);
        // The service store keeps one .service file per installed service, and none remain.
        Assert.Empty(Directory.GetFiles(store, "*.service"));
    }

    /// <summary>
    /// A running service deleted with sc stays until it stops, and while it lingers the panel's
    /// start mode and identity changes report failure.
    /// </summary>
    [AdministratorFact]
    public void ServiceMarkedForDeletion_StartModeAndAccountChangesFail()
    {
        StartWorktracker();
        Install();
        // An empty job list lets the service start with no jobs to run.
        XmlPersistenceManager.SaveToFile(dir + "ServiceConfig.xml", new List<Job>(), SerializerType.XmlDataContract, true);
        RunAsTool(() => Tool(form =>
        {
            var automatic = OpenAutomaticTab(form);
            // Starting the service first means the delete below leaves it marked for deletion
            // instead of removing it.
            Click(automatic, "btnRestartService");
            // Deleted while it runs, it stays until it stops.
            var sc = Process.Start(new ProcessStartInfo("sc.exe", "delete \"" + Settings.ServiceName + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.Contains("SUCCESS", sc.StandardOutput.ReadToEnd());

            Find<TabControl>(form, "tabControl1").SelectedIndex = 0;
            var panel = Find<ServiceConfigurator>(form, "serviceConfigurator1");
            panel.Init();
            Click(panel, "btnServiceStartAutomatically");
            Assert.Equal("Something went wrong during changing startup type to automatic", Find<Label>(panel, "serviceModificationResult").Text);
            Click(panel, "rbServiceLogonLocalSystem");
            Click(panel, "btnServiceCredentialChange");
            Assert.Equal("Something went wrong during service identity change", Find<Label>(panel, "serviceCredentialChangeResult").Text);
            Find<TabControl>(form, "tabControl1").SelectedIndex = 2;
            // Stopping lets the marked service go, so the store ends empty of .service and .lock
            // files.
            Click(automatic, "btnStopService");
        }));
        Assert.Empty(Directory.GetFiles(store));
    }

    // Fills the form for a new job of the given schedule and saves it.
    static void CreateJob(AutomaticReportDownloadConfigurator tab, string name, int schedule, Action<AutomaticReportDownloadConfigurator> setSchedule)
    {
        // Index 0 is the "<create new job>" entry, as the next line asserts.
        Find<ComboBox>(tab, "ddlJobs").SelectedIndex = 0;
        Assert.Equal("<create new job>", Find<ComboBox>(tab, "ddlJobs").Text);
        Find<TextBox>(tab, "tbJobName").Text = name;
        // The path lies under the tool domain's base directory, which is dir, so the reports are
        // deleted along with it.
        Find<TextBox>(tab, "tbDownloadOutputPath").Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reports");
        Find<TextBox>(tab, "tbSheetName").Text = "Records";
        // Schedule indexes as the tests use them: 0 per minutes, 1 daily, 2 weekly, 3 monthly.
        Find<ComboBox>(tab, "ddlSchedule").SelectedIndex = schedule;
        setSchedule(tab);
        Click(tab, "btnSave");
        // A successful save selects the new job by name.
        Assert.Equal(name, Find<ComboBox>(tab, "ddlJobs").Text);
    }

    static DateTime At(int hours, int minutes)
    {
        // At(6, 30) gives today at 06:30; the saved schedules keep only the time of day, as
        // TimeSpan values.
        return DateTime.Today.AddHours(hours).AddMinutes(minutes);
    }

    static List<Job> SavedJobs()
    {
        List<Job> jobs;
        // Runs in the tool's domain and reads its job store; a failed read fails the test.
        Assert.True(JobManager.TryGetAllJobs(out jobs));
        return jobs;
    }

    /// <summary>
    /// Three sessions run in turn: without a service, where saving is blocked; after installing,
    /// where jobs of each schedule are saved, renamed, held by unsaved changes, reverted and
    /// deleted; and a fresh session that reads the saved jobs back into the form.
    /// </summary>
    [AdministratorFact]
    public void AutomaticTab_JobsOfEachScheduleSavedEditedGuardedRevertedDeleted()
    {
        StartWorktracker();
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            Assert.Equal("Cannot parametrize service if it does not exist", Find<Label>(tab, "lblResult").Text);
            Assert.False(Find<Button>(tab, "btnSave").Enabled);
        }));

        Install();
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            CreateJob(tab, "Quarter hourly", 0, t => Find<NumericUpDown>(t, "nudSchedulePerMinutesExecutionFrequency").Value = 15);
            CreateJob(tab, "Daily", 1, t => Find<DateTimePicker>(t, "dpScheduleDaily").Value = At(6, 30));
            CreateJob(tab, "Weekly", 2, t =>
            {
                Find<CheckBox>(t, "cbMonday").Checked = true;
                Find<CheckBox>(t, "cbFriday").Checked = true;
                Find<DateTimePicker>(t, "dpScheduleWeekly").Value = At(7, 0);
            });
            CreateJob(tab, "Monthly", 3, t =>
            {
                Find<NumericUpDown>(t, "nudScheduleMonthly").Value = 14;
                Find<DateTimePicker>(t, "dpScheduleMonthly").Value = At(5, 45);
            });
            // The message reminds the user that saved jobs take effect only after a service
            // restart.
            Assert.Equal("Successfully saved changes, but they will only take effect when the service is restarted!", Find<Label>(tab, "lblResult").Text);

            var jobs = SavedJobs().ToDictionary(job => job.Name);
            Assert.Equal(15, ((ReportDownloadSchedulePerMinute)jobs["Quarter hourly"].ReportDownloadSchedule).StartIntervalInMinutes);
            Assert.Equal(new TimeSpan(6, 30, 0), ((ReportDownloadScheduleDaily)jobs["Daily"].ReportDownloadSchedule).StartTime);
            var weekly = (ReportDownloadScheduleWeekly)jobs["Weekly"].ReportDownloadSchedule;
            // Days are stored in the order of their checkboxes, Monday before Friday.
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Friday }, weekly.StartDays);
            Assert.Equal(new TimeSpan(7, 0, 0), weekly.StartTime);
            var monthly = (ReportDownloadScheduleMonthly)jobs["Monthly"].ReportDownloadSchedule;
            Assert.Equal(14 + "|" + new TimeSpan(5, 45, 0), monthly.DayOfMonth + "|" + monthly.StartTime);

            // Edited: the same job under a new name.
            var ddlJobs = Find<ComboBox>(tab, "ddlJobs");
            var tbJobName = Find<TextBox>(tab, "tbJobName");
            Select(ddlJobs, "Daily");
            tbJobName.Text = "Every morning";
            Click(tab, "btnSave");
            // An unchanged Id shows that the rename edited the existing job rather than adding a
            // new one.
            Assert.Equal(jobs["Daily"].Id, SavedJobs().Single(job => job.Name == "Every morning").Id);

            // Unsaved changes hold the selection until they are reverted.
            tbJobName.Text = "Every morning at half past six";
            // Choosing another job while changes are unsaved shows the box, and the selection and
            // edited text stay as they were.
            Assert.Equal("Found unsaved changes", Answer(DialogResult.OK, () => Select(ddlJobs, "Weekly")));
            Assert.Equal("Every morning|Every morning at half past six", ddlJobs.Text + "|" + tbJobName.Text);
            Click(tab, "btnRevertChanges");
            Assert.Equal("Every morning", tbJobName.Text);
            // Once the changes are reverted, switching jobs shows no box.
            Assert.Null(Answer(DialogResult.OK, () => Select(ddlJobs, "Weekly")));
            Assert.Equal("Weekly", tbJobName.Text);

            // Answering No keeps all four jobs.
            Assert.Equal("Delete confirmation", Answer(DialogResult.No, () => Click(tab, "btnDelete")));
            Assert.Equal(4, SavedJobs().Count);
            Answer(DialogResult.Yes, () => Click(tab, "btnDelete"));
            Assert.Equal(new[] { "Every morning", "Monthly", "Quarter hourly" }, SavedJobs().Select(job => job.Name).OrderBy(name => name));
        }));

        // Read back from ServiceConfig.xml into the form.
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            Select(Find<ComboBox>(tab, "ddlJobs"), "Monthly");
            // The time is formatted as HH:mm, so only the hour and minute are compared, for
            // example 05:45.
            Assert.Equal("Monthly|14|05:45", Find<ComboBox>(tab, "ddlSchedule").Text + "|" + Find<NumericUpDown>(tab, "nudScheduleMonthly").Value + "|" + Find<DateTimePicker>(tab, "dpScheduleMonthly").Value.ToString("HH:mm"));
            Select(Find<ComboBox>(tab, "ddlJobs"), "Quarter hourly");
            Assert.Equal("Per minutes|15", Find<ComboBox>(tab, "ddlSchedule").Text + "|" + Find<NumericUpDown>(tab, "nudSchedulePerMinutesExecutionFrequency").Value);
        }));
    }

    static bool Marked(Control tab, string errorProvider, Control control)
    {
        // Reads the named private ErrorProvider field of the configurator by reflection; an
        // unknown field name throws a NullReferenceException.
        var provider = (ErrorProvider)typeof(AutomaticReportDownloadConfigurator).GetField(errorProvider, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab);
        // GetError returns an empty string for a control with no error set.
        return provider.GetError(control) != "";
    }

    /// <summary>
    /// Starts from a valid weekly job with a fixed file name, then makes each input invalid in turn
    /// and checks that Save is disabled and the matching error provider marks the control, and that
    /// the valid value clears both again.
    /// </summary>
    [AdministratorFact]
    public void FormValidation_EachInvalidInputIsMarkedAndBlocksSave()
    {
        StartWorktracker();
        Install();
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            var save = Find<Button>(tab, "btnSave");
            TextBox name = Find<TextBox>(tab, "tbJobName"), path = Find<TextBox>(tab, "tbDownloadOutputPath"), sheet = Find<TextBox>(tab, "tbSheetName"),
                userIds = Find<TextBox>(tab, "tbUserIds"), groupIds = Find<TextBox>(tab, "tbUserGroupIds"), fileName = Find<TextBox>(tab, "tbFileName");
            DateTimePicker start = Find<DateTimePicker>(tab, "dpCustomTypeStartDay"), end = Find<DateTimePicker>(tab, "dpCustomTypeEndDay");
            CheckBox monday = Find<CheckBox>(tab, "cbMonday"), split = Find<CheckBox>(tab, "cbSplitResultInDailyFiles");
            var fixedName = Find<RadioButton>(tab, "rbUseFixName");
            name.Text = "Job";
            path.Text = "/tmp";
            sheet.Text = "Records";
            userIds.Text = "11, 12";
            // Baseline: with these four values, Save is already enabled.
            Assert.True(save.Enabled);

            // Weekly schedule with Monday checked and a fixed file name, so the weekday and file
            // name checks below apply.
            Find<ComboBox>(tab, "ddlSchedule").SelectedIndex = 2;
            monday.Checked = true;
            fixedName.Checked = true;
            fileName.Text = "report";
            Action<Action, Action, string, Control> check = (invalid, valid, errorProvider, control) =>
            {
                invalid();
                // The provider name leads both sides, so a failed comparison shows which check
                // failed.
                Assert.Equal(errorProvider + ": False|True", errorProvider + ": " + save.Enabled + "|" + Marked(tab, errorProvider, control));
                valid();
                Assert.Equal(errorProvider + ": True|False", errorProvider + ": " + save.Enabled + "|" + Marked(tab, errorProvider, control));
            };
            check(() => name.Text = " ", () => name.Text = "Job", "errorJobName", name);
            check(() => path.Text = "", () => path.Text = "/tmp", "errorReportDownloadOutputPath", path);
            check(() => sheet.Text = "", () => sheet.Text = "Records", "errorSheetName", sheet);
            check(() => userIds.Text = "11, x", () => userIds.Text = "11", "errorUserIds", userIds);
            check(() => groupIds.Text = "2;3", () => groupIds.Text = "2,3", "errorUserGroupIds", groupIds);
            // A start day after the end day is invalid; equal days are valid.
            check(() => start.Value = end.Value.AddDays(1), () => start.Value = end.Value, "errorCustomTypeStartDay", start);
            // The weekday error is attached to cbSaturday, not to the Monday box that was changed.
            check(() => monday.Checked = false, () => monday.Checked = true, "errorScheduleWeekly", Find<CheckBox>(tab, "cbSaturday"));
            check(() => fileName.Text = "", () => fileName.Text = "report", "errorFileName", fileName);
            check(() => split.Checked = true, () => split.Checked = false, "errorSplitIntoDailyFiles", split);
        }));
    }

    static Job NewJob(string name, int definitionId, int favoriteReportId, ReportDownloadScheduleBase schedule)
    {
        // Every job gets a new Id, an output folder in the temp directory, an empty file name, the
        // Yesterday interval and a user limit of 0.
        return new Job
        {
            Id = Guid.NewGuid(), Name = name, ReportOutputPath = Path.Combine(Path.GetTempPath(), "reports"), ReportFileName = "", ReportDefinitionId = definitionId,
            FavoriteReportId = favoriteReportId, SheetName = "Records", ReportInterval = new ReportInterval { Type = ReportIntervalType.Yesterday },
            UserLimitPerRequest = 0, ReportDownloadSchedule = schedule
        };
    }

    /// <summary>
    /// Loads one custom-definition job and one favourite-report job, then checks that each kind of
    /// setting change marks the job as unsaved and blocks switching to the other job until it is
    /// reverted.
    /// </summary>
    [AdministratorFact]
    public void DirtyCheck_AnyChangedSettingHoldsTheJobUntilReverted()
    {
        StartWorktracker();
        Install();
        // The custom job has definition 1 and no favourite; the favourite job has favourite 101
        // and definition 0.
        XmlPersistenceManager.SaveToFile(dir + "ServiceConfig.xml", new List<Job>
        {
            NewJob("Custom", 1, 0, new ReportDownloadScheduleWeekly { StartDays = new List<DayOfWeek> { DayOfWeek.Monday }, StartTime = new TimeSpan(7, 0, 0) }),
            NewJob("Favourite", 0, 101, new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 30 })
        }, SerializerType.XmlDataContract, true);
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            var jobs = Find<ComboBox>(tab, "ddlJobs");
            // Each change must hold its job: picking the other one is refused until reverted.
            Action<string, Action> check = (job, change) =>
            {
                var other = job == "Custom" ? "Favourite" : "Custom";
                Select(jobs, job);
                // Baseline: switching with no changes shows no box.
                Assert.Null(Answer(DialogResult.OK, () => Select(jobs, other)));
                Select(jobs, job);
                change();
                // Both the caption and the still-selected job are checked, so a switch that
                // happened anyway fails.
                Assert.Equal("Found unsaved changes|" + job, Answer(DialogResult.OK, () => Select(jobs, other)) + "|" + jobs.Text);
                // Reverting restores the saved job before the next change is tried.
                Click(tab, "btnRevertChanges");
            };
            check("Custom", () => Find<TextBox>(tab, "tbJobName").Text = "Renamed");
            check("Custom", () => Find<TextBox>(tab, "tbUserIds").Text = "11");
            // Invalid text also counts as a change.
            check("Custom", () => Find<TextBox>(tab, "tbUserIds").Text = "11, x");
            check("Custom", () => Find<CheckBox>(tab, "cbFriday").Checked = true);
            check("Custom", () => Find<DateTimePicker>(tab, "dpScheduleWeekly").Value = At(8, 0));
            // The interval list holds enum values, so SelectedItem is set to the value itself.
            check("Custom", () => Find<ComboBox>(tab, "ddlReportIntervalTypes").SelectedItem = ReportIntervalType.LastWeek);
            check("Custom", () => Find<CheckBox>(tab, "cbIsServerSideCompressionRequired").Checked = true);
            check("Favourite", () => Select(Find<ComboBox>(tab, "ddlReports"), "Attendance (standard report)"));
            check("Favourite", () => Find<NumericUpDown>(tab, "nudSchedulePerMinutesExecutionFrequency").Value = 45);
        }));
    }

    /// <summary>
    /// Restarts the service with one saved per-minute job, waits for that job's report, then stops
    /// the service and checks that its lock file is gone.
    /// </summary>
    [AdministratorFact]
    public void RestartRunsTheSavedJobsAndStopStopsTheService()
    {
        StartWorktracker();
        Install();
        var job = NewJob("Every ten minutes", 1, 0, new ReportDownloadSchedulePerMinute { StartIntervalInMinutes = 10 });
        // dir is the tool domain's base directory, so the report folder read below is this same
        // folder.
        job.ReportOutputPath = dir + "reports";
        XmlPersistenceManager.SaveToFile(dir + "ServiceConfig.xml", new List<Job> { job }, SerializerType.XmlDataContract, true);
        RunAsTool(() => Tool(form =>
        {
            var tab = OpenAutomaticTab(form);
            var log = AppDomain.CurrentDomain.BaseDirectory + "logs/CustomReportDownloaderService.log";
            // FileShare.ReadWrite lets the log be read while the service still holds it open for
            // writing; a missing log reads as empty.
            Func<string> readLog = () => File.Exists(log) ? new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)).ReadToEnd() : "";
            // Stop is disabled while the service is not running.
            Assert.False(Find<Button>(tab, "btnStopService").Enabled);

            Click(tab, "btnRestartService");
            Assert.Equal("The service has been successfully restarted", Find<Label>(tab, "lblResult").Text);
            Assert.Contains("Service starting, jobs: 1", readLog());
            // The per-minute job runs at once and writes its report.
            Assert.True(WaitFor(() => readLog().Contains("DownloadAndSaveReport ended"), 60), readLog());
            // Single requires exactly one CSV file.
            var report = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "reports", "*.csv").Single();
            Assert.StartsWith("UserId;Name;Start;Worked;Project", File.ReadAllText(report));

            Click(tab, "btnStopService");
            Assert.Equal("The service has been successfully stopped", Find<Label>(tab, "lblResult").Text);
            Assert.Contains("Service stopped", readLog());
            Assert.False(Find<Button>(tab, "btnStopService").Enabled);
        }));
        // No lock file remains after the stop, so Dispose has no process to end.
        Assert.Empty(Directory.GetFiles(store, "*.lock"));
    }
}
