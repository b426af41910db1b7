/*
 * A user control that lets someone pick a custom report definition or a saved favorite report, set
 * interval, file naming, sheet and user filters, and download it once by hand. The first time its
 * panel's visibility changes, BeginInit captures the UI SynchronizationContext and Init fetches
 * definitions and favorites on a worker thread, then posts back to fill the dropdowns and restore
 * the last used settings from JobManager. Every input change re-runs IsFormValid to enable or
 * disable the download button, and some inputs also show ErrorProvider icons. A download builds a
 * Job, saves it as the new manual settings, and runs a ReportDownloader in the background. The
 * downloader reports its status through UpdateProgressBar, which marshals each status onto the
 * captured context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.ViewModel;
using GenericFramework;

namespace CustomReportDownloaderTool.UserControls
{
    public partial class ManualReportDownloader : UserControl
    {
        /// <summary>
        /// Becomes true only after a successful Init, so a failed or empty load lets the next
        /// VisibleChanged start loading again.
        /// </summary>
        private bool _isInitialized;

        public ManualReportDownloader()
        {
            // The panels are created here, so the sizing and handler wiring below must come after
            // this call.
            InitializeComponent();
            // Keeps the custom report inputs within the panel's width; Mono's flow layout would
            // otherwise lay the auto-sized wrapper out in one row, beyond the window.
            flpCustomReportWrapper.MaximumSize = new Size(flowLayoutPanel1.Width, 0);
            // The interval handler fires once Init assigns the interval DataSource and again
            // whenever the user changes the interval.
            AddEventHandlers();
        }

        /// <summary>
        /// Keyed by definition Id and built in Init on the UI thread; the report dropdown, the
        /// description icon and the fallback for a missing saved Id all read from it.
        /// </summary>
        private Dictionary<int, DataCollectorDefinition> AllDefinitions { get; set; }
        /// <summary>
        /// Keyed by favorite report Id; it fills the report dropdown when the favorite target type
        /// is selected.
        /// </summary>
        private Dictionary<int, FavoriteReport> AllFavoriteReports { get; set; }

        /// <summary>
        /// Captured on the UI thread in BeginInit; Init, UpdateProgressBar and the download failure
        /// path all post their control updates through it.
        /// </summary>
        private SynchronizationContext synchronizationContext { get; set; }
        /// <summary>
        /// Holds the downloader of the most recent download so the cancel button can stop it; each
        /// new download replaces it.
        /// </summary>
        private ReportDownloader reportDownloadService;

        /// <summary>
        /// Runs from the VisibleChanged handler on the UI thread, which is why
        /// SynchronizationContext.Current is the UI context at this point.
        /// </summary>
        private void BeginInit()
        {
            synchronizationContext = SynchronizationContext.Current;

            LogUtils.Log("", "ManualReportDownloader Init start");

            // The panel stays disabled until Init succeeds, so the user cannot edit half-loaded
            // inputs.
            flowLayoutPanel1.Enabled = false;
            progressBar1.Visible = true;

            // The two remote lookups in Init block, so they run off the UI thread to keep the
            // window responsive.
            Task.Run(() =>
            {
                Init();
            });
        }

        private void Init()
        {
            List<DataCollectorDefinition> definitions;
            List<FavoriteReport> favoriteReports;
            // Both lookups run before either result is checked, so a failed definitions call still
            // waits for the favorites call.
            var getDefinitionRet = TabDataProvider.GetCompanyDataCollectorReportDefinitions(Settings.AuthCode, Settings.ApiAddress, out definitions);
            var getFavoriteReportsRet = TabDataProvider.GetSavedFavoriteReportsForRegistratorUser(Settings.AuthCode, Settings.ApiAddress, out favoriteReports);
            // Everything that touches controls or the dictionaries runs inside this post on the UI
            // thread.
            synchronizationContext.Post(o =>
            {
                // A failed lookup leaves the panel disabled and _isInitialized false, so loading
                // is tried again on the next visibility change.
                if (!TryGetDataCollectorDefinitions(getDefinitionRet, definitions))
                {
                    return;
                }
                if (!TryGetFavoriteReports(getFavoriteReportsRet, favoriteReports))
                {
                    return;
                }
                // Having only definitions or only favorites is enough to continue; the load stops
                // here only when both lists are empty.
                if (!definitions.Any() && !favoriteReports.Any())
                {
                    lblResult.Text = "There are no custom report definitions and favorite reports assigned";
                    lblResult.Visible = true;
                    progressBar1.Visible = false;
                    return;
                }
                // ToDictionary throws on a duplicate Id, so each definition and each favorite
                // needs a unique Id.
                AllDefinitions = definitions.ToDictionary(item => item.Id);
                AllFavoriteReports = favoriteReports.ToDictionary(item => item.Id);

                // The dictionaries must exist before this call, because assigning the target type
                // DataSource raises SelectedIndexChanged, and that handler fills the report list
                // from them.
                SetTargetTypeDropdown();
                // This assignment raises the interval handler, which may show the days or date
                // fields; SetControlsVisibility then hides them again before the saved job decides
                // what to show.
                ddlReportIntervalTypes.DataSource = Enum.GetValues(typeof(ReportIntervalType));
                // A default that LoadControlsDataFromXml overwrites with the saved job's value.
                nudMinimalTimeForIdleStatusInSec.Value = 120;
                SetControlsVisibility();
                LoadControlsDataFromXml();

                // The form is valid only if the restored settings pass every check in IsFormValid;
                // nothing can be running yet, so cancel starts disabled.
                btnDownloadReport.Enabled = IsFormValid();
                btnCancelDownload.Enabled = false;

                flowLayoutPanel1.Enabled = true;
                progressBar1.Visible = false;
                _isInitialized = true;
            }, null);
        }

        private void SetControlsVisibility()
        {
            lblPreviousDays.Visible = false;
            nudPreviousDays.Visible = false;
            lblCustomTypeStartDay.Visible = false;
            dpCustomTypeStartDay.Visible = false;
            lblCustomTypeEndDay.Visible = false;
            dpCustomTypeEndDay.Visible = false;
            errorReportDownloadOutputPath.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorSheetName.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorUserIds.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// The item Ids are the (int)TargetType values that the rest of this control compares with.
        /// </summary>
        private void SetTargetTypeDropdown()
        {
            srcTargetTypes.DataSource = new List<ComboItem>
                {
                    new ComboItem((int)TargetType.CustomReport, "Custom report"),
                    new ComboItem((int)TargetType.FavoriteReport, "Favorite report")
                };
            ddlTargetTypes.DataSource = srcTargetTypes.DataSource;
            ddlTargetTypes.DisplayMember = "Text";
            ddlTargetTypes.ValueMember = "Id";
        }

        private void AddEventHandlers()
        {
            ddlReportIntervalTypes.SelectedIndexChanged += manualReportIntervalTypeDropDown_SelectedIndexChanged;
        }

        /// <summary>
        /// Returns true on OK; on any other result it shows the error in red, disables both buttons
        /// and hides the progress bar. Only two failure codes set their own text, so any other code
        /// keeps the label's earlier text but still colors it red.
        /// </summary>
        private bool TryGetDataCollectorDefinitions(TabDataProvider.GetCompanyDataCollectorReportDefinitionRet ret, List<DataCollectorDefinition> definitions)
        {
            if (ret == TabDataProvider.GetCompanyDataCollectorReportDefinitionRet.OK)
            {
                lblResult.Visible = false;
                return true;
            }
            if (ret == TabDataProvider.GetCompanyDataCollectorReportDefinitionRet.AuthCodeNotValid)
            {
                lblResult.Text = "Failed to get custom report definitions. Invalid AuthCode";
            }
            else if (ret == TabDataProvider.GetCompanyDataCollectorReportDefinitionRet.UnknownError)
            {
                lblResult.Text = "Failed to get custom report definitions. Please check the ApiAddress or AuthCode";
            }
            lblResult.ForeColor = Color.Red;
            lblResult.Visible = true;
            btnDownloadReport.Enabled = false;
            btnCancelDownload.Enabled = false;
            progressBar1.Visible = false;
            return false;
        }

        /// <summary>
        /// Works like TryGetDataCollectorDefinitions, but for the favorite report lookup result and
        /// with its own messages.
        /// </summary>
        private bool TryGetFavoriteReports(TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet ret, List<FavoriteReport> favoriteReports)
        {
            if (ret == TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet.OK)
            {
                lblResult.Visible = false;
                return true;
            }
            if (ret == TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet.AuthCodeNotValid)
            {
                lblResult.Text = "Failed to get favorite reports. Invalid AuthCode";
            }
            else if (ret == TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet.UnknownError)
            {
                lblResult.Text = "Failed to get favorite reports. Please make sure the website version is v377 or above!";
            }
            lblResult.ForeColor = Color.Red;
            lblResult.Visible = true;
            btnDownloadReport.Enabled = false;
            btnCancelDownload.Enabled = false;
            progressBar1.Visible = false;
            return false;
        }

        /// <summary>
        /// Restores the last manual download settings into the controls, or creates and saves
        /// defaults when none are stored. The order matters: the target type is set before the
        /// report so the report list already holds the right kind of items.
        /// </summary>
        private void LoadControlsDataFromXml()
        {
            Job job;

            if (!JobManager.TryGetManualReportDownloadSettings(out job))
            {
                // With no definitions, FirstOrDefault yields 0. The default job has an empty path
                // and sheet name, so IsFormValid at the end also keeps the button disabled.
                job = GetDefaultManualReportDownloadSettings(AllDefinitions.Keys.FirstOrDefault());
                JobManager.SaveManualReportDownloadSettings(job);
                btnDownloadReport.Enabled = false;
            }

            tbReportDownloadOutputPath.Text = job.ReportOutputPath;
            tbFileName.Text = job.ReportFileName;
            if (job.ReportFileNameType == ReportFileNameType.Suffix)
            {
                rbUseSuffix.Checked = true;
            }
            else if (job.ReportFileNameType == ReportFileNameType.Fix)
            {
                rbUseFixName.Checked = true;
            }
            else
            {
                // Only Suffix and Fix are supported; any other stored value stops the load with an
                // exception.
                throw new Exception("Invalid job ReportFileNameType");
            }

            tbSheetName.Text = job.SheetName;

            ddlReports.DisplayMember = "Text";
            ddlReports.ValueMember = "Id";
            // A saved Id that no longer exists falls back to the first available Id, or to 0 when
            // that list is empty.
            if (job.IsFavouriteReport)
            {
                //If the definition / favorite report is not exist anymore
                if (!AllFavoriteReports.ContainsKey(job.FavoriteReportId))
                {
                    job.FavoriteReportId = AllFavoriteReports.Keys.FirstOrDefault();
                }
                // Setting the target type raises SelectedIndexChanged when the value changes,
                // which refills ddlReports before the report is selected below.
                ddlTargetTypes.SelectedValue = (int)TargetType.FavoriteReport;
                ddlReports.SelectedValue = job.FavoriteReportId;
            }
            else
            {
                //If the definition / favorite report is not exist anymore
                if (!AllDefinitions.ContainsKey(job.ReportDefinitionId))
                {
                    job.ReportDefinitionId = AllDefinitions.Keys.FirstOrDefault();
                }
                ddlTargetTypes.SelectedValue = (int)TargetType.CustomReport;
                ddlReports.SelectedValue = job.ReportDefinitionId;
            }

            // Assigning SelectedItem raises the interval handler, which already sets the field
            // visibility; the branches below also fill the values.
            ddlReportIntervalTypes.SelectedItem = job.ReportInterval.Type;
            if (job.ReportInterval.Type == ReportIntervalType.Custom)
            {
                lblCustomTypeStartDay.Visible = true;
                dpCustomTypeStartDay.Visible = true;
                lblCustomTypeEndDay.Visible = true;
                dpCustomTypeEndDay.Visible = true;
                // A saved Custom interval must carry both days, and a PreviousDays interval must
                // carry an amount, or reading Value throws.
                dpCustomTypeStartDay.Value = job.ReportInterval.CustomStartDay.Value;
                dpCustomTypeEndDay.Value = job.ReportInterval.CustomEndDay.Value;
            }
            else if (job.ReportInterval.Type == ReportIntervalType.PreviousDays)
            {
                // NumericUpDown throws if the saved amount falls outside 0 to 10000.
                nudPreviousDays.Value = job.ReportInterval.PreviousDaysAmount.Value;
                lblPreviousDays.Visible = true;
                nudPreviousDays.Visible = true;
            }

            cbSplitResultInDailyFiles.Checked = job.ReportDownloadResultSplitType == ReportDownloadResultSplitType.Daily;
            // The Id arrays are shown as text joined with ", "; the download click splits this
            // text on commas again.
            tbUserIds.Text = job.ReportWorkerIds == null ? "" : string.Join(", ", job.ReportWorkerIds);
            tbUserGroupIds.Text = job.ReportWorkerGroupIds == null ? "" : string.Join(", ", job.ReportWorkerGroupIds);
            nudMinimalTimeForIdleStatusInSec.Value = job.ReportMinimalTimeForIdleStatusInSec;
            // UserLimitPerRequest must have a value here, and it must lie within the control's 0
            // to 10000 range.
            nudMaxAffectedUsers.Value = job.UserLimitPerRequest.Value;
            cbIsServerSideCompressionRequired.Checked = job.IsServerSideCompressionRequired;
            btnDownloadReport.Enabled = IsFormValid();
        }

        /// <summary>
        /// Receives status events from the ReportDownloader and posts each one to the UI thread,
        /// where it sets the result label's text and color and toggles the two buttons.
        /// </summary>
        private void UpdateProgressBar(object sender, ReportDownloadEventArgs args)
        {
            synchronizationContext.Post(o =>
            {
                string currentIteration = "";
                // The chunk prefix appears only when both counters are known and there is more
                // than one chunk; for example, 2 of 5 gives "Chunk 2/5: ", while 1 of 1 gives no
                // prefix.
                if (args.CurrentIteration != null && args.MaxIteration != null && args.MaxIteration != 1)
                {
                    currentIteration = "Chunk " + args.CurrentIteration + "/" + args.MaxIteration + ": ";
                }

                //Default status
                Color color = Color.RoyalBlue;
                string text = "";
                // True only while the server is working or the file is downloading or being
                // retried, the phases in which cancel is offered and download is blocked.
                bool gettingReport = false;

                switch (args.Status)
                {
                    case ReportDownloadStatus.DownloadSucceeded:
                        GC.Collect();
                        text = "Report has been successfully downloaded and stored on the disk";
                        color = Color.Green;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.ReportExecutionStarted:
                        text = currentIteration + "Waiting for the server to finish report execution.";
                        color = Color.RoyalBlue;
                        gettingReport = true;
                        break;
                    case ReportDownloadStatus.DownloadInProgress:
                        // Progress is a percentage shown with up to two decimals, for example 42.5
                        // shows as "42.5%" and 42 as "42%".
                        text = currentIteration + "Download in progress: " + args.Progress.ToString("0.##") + "%";
                        color = Color.RoyalBlue;
                        gettingReport = true;
                        break;
                    case ReportDownloadStatus.DecompressionInProgress:
                        text = currentIteration + "Decompressing...";
                        color = Color.RoyalBlue;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.DeserializationInProgress:
                        text = currentIteration + "Deserializing...";
                        color = Color.RoyalBlue;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.DeserializationFailed:
                        text = "Failed to deserialize report.";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.CsvCreateInProgress:
                        text = currentIteration + "Report CSV file creation in progress";
                        color = Color.RoyalBlue;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.ManuallyCancelled:
                        GC.Collect();
                        text = "Report download has been cancelled by the user";
                        color = Color.RoyalBlue;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.FailedRetryGetReport:
                        // For this status, Progress holds the retry count and not a percentage, so
                        // 3 is shown as "(3/10 tries)".
                        text = currentIteration + "Failed to get report. Favorite report download is supported at v377 or above! Retrying after 1 minute (" + args.Progress + "/10 tries)";
                        color = Color.Red;
                        gettingReport = true;
                        break;
                    case ReportDownloadStatus.GetReportPreRequisitesFailed:
                        text = currentIteration + "Something went wrong during getting the report prerequisites";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.GetReportIntervalsFailed:
                        text = "Something went wrong during getting report intervals";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.GetFilePathFailed:
                        text = "Something went wrong during getting target file path";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.GetUsersFailed:
                        text = "Something went wrong during getting users for userId validation (tried 10 times)";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.FailedToDeleteReportFile:
                        text = "Failed to delete the already downloaded report file";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.FailedGetReport10Times:
                        text = currentIteration + "Failed to get report, tried 10 times";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.CreateCsvFromReportFailed:
                        text = currentIteration + "Something went wrong during creating csv report";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.SaveFileToDiskFailed:
                        text = "Something went wrong during saving to disk";
                        color = Color.Red;
                        gettingReport = false;
                        break;
                    case ReportDownloadStatus.SheetDoesNotExist:
                        GC.Collect();
                        // The sheet name is read from the text box when the status arrives, so it
                        // shows the box's current text.
                        text = "The report does not contain the following sheet name: " + tbSheetName.Text;
                        color = Color.Red;
                        gettingReport = false;
                        break;
                }

                lblResult.ForeColor = color;
                lblResult.Text = text;
                lblResult.Visible = true;
                // A status not handled by the switch leaves the label empty and blue and enables
                // download again.
                btnCancelDownload.Enabled = gettingReport;
                btnDownloadReport.Enabled = !gettingReport;
            }, null);
        }

        private void manualReportIntervalTypeDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The interval DataSource is an enum array with no ValueMember, so SelectedValue is
            // the boxed enum itself.
            var selectedInterval = (ReportIntervalType)ddlReportIntervalTypes.SelectedValue;
            if (selectedInterval == ReportIntervalType.PreviousDays)
            {
                lblPreviousDays.Visible = true;
                nudPreviousDays.Visible = true;
            }
            else
            {
                lblPreviousDays.Visible = false;
                nudPreviousDays.Visible = false;
            }

            if (selectedInterval == ReportIntervalType.Custom)
            {
                lblCustomTypeStartDay.Visible = true;
                dpCustomTypeStartDay.Visible = true;
                lblCustomTypeEndDay.Visible = true;
                dpCustomTypeEndDay.Visible = true;
            }
            else
            {
                lblCustomTypeStartDay.Visible = false;
                lblCustomTypeEndDay.Visible = false;
                dpCustomTypeStartDay.Visible = false;
                dpCustomTypeEndDay.Visible = false;
            }
        }

        /// <summary>
        /// Shows the pending message right away; Stop is called only if a download has been started
        /// since the control loaded.
        /// </summary>
        private void manualbtnCancelDownload_Click_1(object sender, EventArgs e)
        {
            lblResult.Text = "Report download cancellation has been initiated, cancelling in 1 minute";
            lblResult.ForeColor = Color.DarkSlateGray;
            lblResult.Visible = true;

            if (reportDownloadService != null)
            {
                reportDownloadService.Stop();
            }
        }

        /// <summary>
        /// Builds a Job from the inputs, saves it as the new manual settings, and starts a
        /// ReportDownloader in the background. Progress and completion reach the UI through
        /// UpdateProgressBar.
        /// </summary>
        private void manualbtnDownloadReport_Click_1(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            if (!IsFormValid())
            {
                return;
            }

            btnDownloadReport.Enabled = false;

            var userIds = new List<int>();
            // The text is split on commas, blanks are dropped, and int.TryParse trims the
            // surrounding spaces; for example "1, 2,,3" gives 1, 2 and 3. Distinct runs before
            // parsing, so it compares the raw pieces.
            foreach (var item in tbUserIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item)))
            {
                int i;
                if (!int.TryParse(item, out i))
                {
                    return;
                }
                userIds.Add(i);
            }

            var userGroupIds = new List<int>();
            foreach (var item in tbUserGroupIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item)))
            {
                int i;
                if (!int.TryParse(item, out i))
                {
                    return;
                }
                userGroupIds.Add(i);
            }

            var intervalType = (ReportIntervalType)ddlReportIntervalTypes.SelectedValue;

            var reportFileNameType = ReportFileNameType.Suffix;
            if (rbUseFixName.Checked)
            {
                reportFileNameType = ReportFileNameType.Fix;
            }
            // With ValueMember set to "Id", SelectedValue is the int Id, which casts to
            // TargetType.
            var targetType = (TargetType)ddlTargetTypes.SelectedValue;
            var job = new Job
            {
                Id = Guid.NewGuid(),
                Name = "",
                ReportOutputPath = tbReportDownloadOutputPath.Text,
                ReportDefinitionId = targetType == TargetType.CustomReport ? ((ComboItem)ddlReports.SelectedItem).Id : 0,
                FavoriteReportId = targetType == TargetType.FavoriteReport ? ((ComboItem)ddlReports.SelectedItem).Id : 0,

                ReportDownloadSchedule = null,
                ReportInterval = new ReportInterval
                {
                    Type = intervalType,
                    CustomStartDay = null,
                    CustomEndDay = null,
                    PreviousDaysAmount = null,
                },
                SheetName = tbSheetName.Text,
                ReportMinimalTimeForIdleStatusInSec = decimal.ToInt32(nudMinimalTimeForIdleStatusInSec.Value),
                ReportWorkerIds = userIds.Any() ? userIds.ToArray() : null,
                ReportWorkerGroupIds = userGroupIds.Any() ? userGroupIds.ToArray() : null,
                ReportDownloadResultSplitType = cbSplitResultInDailyFiles.Checked ? ReportDownloadResultSplitType.Daily : ReportDownloadResultSplitType.None,
                ReportFileName = tbFileName.Text,
                ReportFileNameType = reportFileNameType,
                UserLimitPerRequest = (int)nudMaxAffectedUsers.Value,
                IsServerSideCompressionRequired = cbIsServerSideCompressionRequired.Checked
            };

            // The interval fields are filled after the initializer so that only the fields of the
            // chosen interval type get values and the rest stay null.
            job.ReportInterval.PreviousDaysAmount = intervalType == ReportIntervalType.PreviousDays ? decimal.ToInt32(nudPreviousDays.Value) : (int?)null;
            // The time of day is dropped: a start picker showing a day at 14:20 becomes that day
            // at 00:00:00.
            job.ReportInterval.CustomStartDay = intervalType == ReportIntervalType.Custom ? new DateTime(dpCustomTypeStartDay.Value.Year, dpCustomTypeStartDay.Value.Month, dpCustomTypeStartDay.Value.Day) : (DateTime?)null;
            // The end is moved to the last millisecond of its day, so the whole end day falls
            // inside the range.
            job.ReportInterval.CustomEndDay = intervalType == ReportIntervalType.Custom ? new DateTime(dpCustomTypeEndDay.Value.Year, dpCustomTypeEndDay.Value.Month, dpCustomTypeEndDay.Value.Day, 23, 59, 59, 999) : (DateTime?)null;

            // Saved before the download starts, so the next load restores these inputs whether or
            // not the download succeeds.
            JobManager.SaveManualReportDownloadSettings(job);

            var cancellationTokenSource = new CancellationTokenSource();

            reportDownloadService = new ReportDownloader(Settings.AuthCode, Settings.ApiAddress, Settings.RestApiAddress, job, cancellationTokenSource, UpdateProgressBar);
            lblResult.Text = "Gathering dependencies";
            lblResult.ForeColor = Color.RoyalBlue;
            lblResult.Visible = true;
            Task.Run(() =>
            {
                reportDownloadService.Start();
            }).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    var message = "Unknown error occured";
                    if (t.Exception != null)
                    {
                        LogUtils.Log("", message + "Exception: " + t.Exception, LogUtils.LogLevel.Error);

                    }
                    // The continuation may run on a pool thread, so the UI reset is posted to the
                    // captured context.
                    synchronizationContext.Post(o =>
                    {
                        GC.Collect();
                        lblResult.ForeColor = Color.Red;
                        lblResult.Text = message;
                        lblResult.Visible = true;
                        btnCancelDownload.Enabled = false;
                        btnDownloadReport.Enabled = true;
                    }, null);
                }
            });
            // Enabled right after the task is queued; later status events toggle both buttons
            // again.
            btnCancelDownload.Enabled = true;
        }

        private void manualbtnBrowseDownloadPath_Click_1(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises TextChanged, which revalidates the path and the form.
                tbReportDownloadOutputPath.Text = fbd.SelectedPath;
            }
        }

        private void manualtbReportDownloadOutputPath_TextChanged_1(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbReportDownloadOutputPath.Text))
            {
                // An error text of a single space shows the error icon next to the box; Clear
                // removes it.
                errorReportDownloadOutputPath.SetError(tbReportDownloadOutputPath, " ");
            }
            else
            {
                errorReportDownloadOutputPath.Clear();
            }


            btnDownloadReport.Enabled = IsFormValid();
        }

        private void manualtbUserIds_TextChanged(object sender, EventArgs e)
        {
            // AreUserIdsValid sets no icon itself, so this handler sets or clears it.
            if (!AreUserIdsValid())
            {
                errorUserIds.SetError(tbUserIds, " ");
            }
            else
            {
                errorUserIds.Clear();
            }

            btnDownloadReport.Enabled = IsFormValid();
        }

        private void manualtbSheetName_TextChanged_1(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbSheetName.Text))
            {
                errorSheetName.SetError(tbSheetName, " ");
            }
            else
            {
                errorSheetName.Clear();
            }

            btnDownloadReport.Enabled = IsFormValid();
        }

        private void manualtbUserGroupIds_TextChanged_1(object sender, EventArgs e)
        {
            if (!AreUserGroupIdsValid())
            {
                errorUserGroupIds.SetError(tbUserGroupIds, " ");
            }
            else
            {
                errorUserGroupIds.Clear();
            }

            btnDownloadReport.Enabled = IsFormValid();
        }

        /// <summary>
        /// Both date pickers share one check, so changing either one re-marks or clears both.
        /// </summary>
        private void manualdpCustomTypeStartDay_ValueChanged_1(object sender, EventArgs e)
        {
            TrySetErrorForCustomTypeStartAndEndDay();
        }

        private void manualdpCustomTypeEndDay_ValueChanged_1(object sender, EventArgs e)
        {
            TrySetErrorForCustomTypeStartAndEndDay();
        }

        private void rbUseFixName_CheckedChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();
            btnDownloadReport.Enabled = IsFormValid();
        }

        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();
            btnDownloadReport.Enabled = IsFormValid();
        }

        /// <summary>
        /// The designer also attaches this handler to the server side compression checkbox; it only
        /// recomputes the file name errors and the button state.
        /// </summary>
        private void cbSplitResultInDailyFiles_CheckedChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();
            btnDownloadReport.Enabled = IsFormValid();
        }

        /// <summary>
        /// True when every non-blank comma-separated piece parses as an int; an empty box counts as
        /// valid.
        /// </summary>
        private bool AreUserIdsValid()
        {
            foreach (var item in tbUserIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item)))
            {
                int i;
                if (!int.TryParse(item, out i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Like AreUserIdsValid, but it also sets the error icon on the group Ids box when a piece
        /// does not parse.
        /// </summary>
        private bool AreUserGroupIdsValid()
        {
            foreach (var item in tbUserGroupIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item)))
            {
                int i;
                if (!int.TryParse(item, out i))
                {
                    errorUserGroupIds.SetError(tbUserGroupIds, " ");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs every check without stopping early and returns false if any one fails; the result
        /// enables or disables the download button.
        /// </summary>
        private bool IsFormValid()
        {
            bool valid = true;
            if (string.IsNullOrWhiteSpace(tbReportDownloadOutputPath.Text))
            {
                valid = false;
            }
            if (string.IsNullOrWhiteSpace(tbSheetName.Text))
            {
                valid = false;
            }
            if (!AreUserIdsValid())
            {
                valid = false;
            }
            if (!AreUserGroupIdsValid())
            {
                valid = false;
            }
            // Compares the full picker values, time of day included.
            if (dpCustomTypeStartDay.Value > dpCustomTypeEndDay.Value)
            {
                valid = false;
            }
            // A fix name needs a non-blank file name and cannot be used with daily split files;
            // TrySetFileNameRelatedErrorMessages marks these same two cases.
            if (rbUseFixName.Checked && (string.IsNullOrWhiteSpace(tbFileName.Text) || cbSplitResultInDailyFiles.Checked))
            {
                valid = false;
            }
            int definitionId;
            // A null SelectedValue or one that does not parse as an int, such as when the report
            // list is empty, makes the form invalid.
            if(ddlReports.SelectedValue == null || !int.TryParse(ddlReports.SelectedValue.ToString(), out definitionId))
            {
                valid = false;
            }
                
            return valid;
        }

        /// <summary>
        /// Marks both pickers when the start is later than the end, then recomputes the button
        /// state.
        /// </summary>
        private void TrySetErrorForCustomTypeStartAndEndDay()
        {
            if (dpCustomTypeStartDay.Value > dpCustomTypeEndDay.Value)
            {
                errorCustomTypeStartDay.SetError(dpCustomTypeStartDay, " ");
                errorCustomTypeEndDay.SetError(dpCustomTypeEndDay, " ");
            }
            else
            {
                errorCustomTypeStartDay.Clear();
                errorCustomTypeEndDay.Clear();
            }

            btnDownloadReport.Enabled = IsFormValid();
        }

        private void flowLayoutPanel1_VisibleChanged(object sender, EventArgs e)
        {
            // This runs on every visibility change until a load succeeds.
            if (!_isInitialized)
            {
                BeginInit();
            }
        }

        /// <summary>
        /// Builds the settings used when none are stored: a suffix file name, the Yesterday
        /// interval, 120 seconds idle time, one user per request and no Id filters. Path, file name
        /// and sheet name are left empty.
        /// </summary>
        internal static Job GetDefaultManualReportDownloadSettings(int definitionId)
        {
            var job = new Job
            {
                Id = Guid.Empty,
                Name = "",
                ReportOutputPath = "",
                ReportFileName = "",
                ReportFileNameType = ReportFileNameType.Suffix,
                ReportDefinitionId = definitionId,
                FavoriteReportId = 0,
                ReportDownloadSchedule = null,
                ReportInterval = new ReportInterval
                {
                    Type = ReportIntervalType.Yesterday,
                    CustomStartDay = null,
                    CustomEndDay = null,
                    PreviousDaysAmount = null,
                },
                ReportMinimalTimeForIdleStatusInSec = 120,
                SheetName = "",
                UserLimitPerRequest = 1,
                IsServerSideCompressionRequired = false,
                ReportWorkerGroupIds = null,
                ReportWorkerIds = null
            };
            return job;
        }

        /// <summary>
        /// Marks the file name, the fix name radio and the daily split box to match the rule in
        /// IsFormValid. Without daily split, a fix name with a blank name marks the name and the
        /// radio. With daily split, a fix name marks the split box and the radio but not the name.
        /// </summary>
        private void TrySetFileNameRelatedErrorMessages()
        {
            if (!cbSplitResultInDailyFiles.Checked)
            {
                errorSplitIntoDailyFiles.Clear();
                if (rbUseFixName.Checked && string.IsNullOrWhiteSpace(tbFileName.Text))
                {
                    errorFileName.SetError(tbFileName, " ");
                    errorUseFixName.SetError(rbUseFixName, " ");
                    return;
                }
                else
                {
                    errorFileName.Clear();
                    errorUseFixName.Clear();
                }
            }
            //cbSplitResultInDailyFiles.Checked
            else
            {
                if (rbUseFixName.Checked)
                {
                    errorSplitIntoDailyFiles.SetError(cbSplitResultInDailyFiles, " ");
                    errorUseFixName.SetError(rbUseFixName, " ");
                    errorFileName.Clear();
                }
                else
                {
                    errorSplitIntoDailyFiles.Clear();
                    errorFileName.Clear();
                    errorUseFixName.Clear();
                }
            }
        }

        /// <summary>
        /// Explains what 0 and 1 mean for the max affected users setting in a message box.
        /// </summary>
        private void iconMaxAffectedUsers_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("This setting helps to balance server load and report download speed.");
            sb.AppendLine("");
            sb.AppendLine("Value 1: Optimal for big data reports. Downloads the report for each affected user 1 by 1. Low memory usage but the more users are affected the slower the report download gets.");
            sb.AppendLine("Value 0: Optimal for small data reports. Downloads the report for all of the affected users at once in one request. Fast report download but can cause extremely high memory usage in case of large reports.");
            sb.AppendLine("");
            sb.AppendLine("Report download affects cpu/memory usage, monitoring them with taskmgr can help to select the optimal value.");
            sb.AppendLine("");
            sb.AppendLine("In case of a problem report download can be cancelled at Dashboard/ReportStatistics.aspx page.");
            MessageBox.Show(sb.ToString(), "Information");
        }

        private void iconReportDescription_Click(object sender, EventArgs e)
        {
            int definitionId;
            if (ddlReports.SelectedValue != null)
            {
                // If SelectedValue does not parse as an int, it is treated as the ComboItem itself
                // and its Id is used.
                if (!int.TryParse(ddlReports.SelectedValue.ToString(), out definitionId))
                {
                    definitionId = ((ComboItem)ddlReports.SelectedValue).Id;
                }
                // Only custom report definitions have descriptions; an Id that is not a definition
                // shows nothing.
                if (AllDefinitions.ContainsKey(definitionId))
                {
                    MessageBox.Show(AllDefinitions[definitionId].Description, "Report description");
                }
            }
        }

        private void ddlTargetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int targetType;
            // Assigning DataSource before ValueMember raises this handler while SelectedValue is
            // still the ComboItem, so if parsing fails the Id is read from the item.
            if (!int.TryParse(ddlTargetTypes.SelectedValue.ToString(), out targetType))
            {
                targetType = ((ComboItem)ddlTargetTypes.SelectedValue).Id;
            }
            if (targetType == (int)TargetType.CustomReport)
            {
                // Interval, date, user and idle-time inputs belong only to custom reports, so the
                // wrapper panel and the description icon are hidden for favorites.
                flpCustomReportWrapper.Visible = true;
                FillReportDropDownWithCustomReports();
                iconReportDescription.Visible = true;
            }
            else
            {
                flpCustomReportWrapper.Visible = false;
                FillReportDropDownWithFavoriteReports();
                iconReportDescription.Visible = false;
            }
            btnDownloadReport.Enabled = IsFormValid();
        }

        private void FillReportDropDownWithCustomReports()
        {
            // Items are sorted by name, and each item pairs the definition Id with its name, so
            // ddlReports.SelectedValue is the Id that IsFormValid and the download click read.
            var definitions = AllDefinitions.OrderBy(item => item.Value.Name);
            srcReports.DataSource = definitions.Select(definition => new ComboItem(definition.Value.Id, definition.Value.Name)).ToList();
            ddlReports.DataSource = srcReports.DataSource;
            ddlReports.DisplayMember = "Text";
            ddlReports.ValueMember = "Id";
        }

        private void FillReportDropDownWithFavoriteReports()
        {
            // Same as FillReportDropDownWithCustomReports, but it lists favorite reports by their
            // ReportName, with the favorite Id as the value.
            var favoriteReports = AllFavoriteReports.OrderBy(item => item.Value.ReportName);
            srcReports.DataSource = favoriteReports.Select(definition => new ComboItem(definition.Value.Id, definition.Value.ReportName)).ToList();
            ddlReports.DataSource = srcReports.DataSource;
            ddlReports.DisplayMember = "Text";
            ddlReports.ValueMember = "Id";
        }
    }
}
