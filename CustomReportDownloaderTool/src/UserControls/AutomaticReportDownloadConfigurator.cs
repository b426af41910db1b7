namespace CustomReportDownloaderTool.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using BLL;
    using CustomReportDownloaderTool.DomainModel;
    using CustomReportDownloaderTool.Properties;
    using CustomReportDownloaderTool.ViewModel;
    using GenericFramework;

    /// <summary>
    /// Edits the service's jobs. Report definitions and favorite reports load from the API off the
    /// UI thread, one job is edited at a time, and every save writes all jobs through JobManager.
    /// The job with Id Guid.Empty is the unsaved "&lt;create new job&gt;" placeholder.
    /// </summary>
    public class AutomaticReportDownloadConfigurator : UserControl
    {
        #region Dictionaries

        /// <summary>
        /// Keyed by definition Id. Ids come from the API, and ToDictionary throws on a duplicate.
        /// </summary>
        private Dictionary<int, DataCollectorDefinition> AllDefinitions { get; set; }
        private Dictionary<int, FavoriteReport> AllFavoriteReports { get; set; }
        /// <summary>
        /// Keyed by job Id. Jobs[Guid.Empty] is the placeholder and is saved along with the real
        /// jobs.
        /// </summary>
        private Dictionary<Guid, Job> Jobs { get; set; }

        #endregion

        #region Dirty handling vars

        /// <summary>
        /// True while Save rebinds ddlJobs, so the index changes it causes skip the unsaved-changes
        /// check.
        /// </summary>
        private bool IsJobCreationInProgress { get; set; }
        /// <summary>
        /// False until Init completes. Until then, job selection loads without a dirty check, and
        /// showing the panel again restarts loading.
        /// </summary>
        private bool IsInitFinished { get; set; }
        /// <summary>
        /// The job currently shown in the controls; IsFormDirty compares the controls against
        /// Jobs[this].
        /// </summary>
        private Guid PreviouslySelectedJobId { get; set; }
        /// <summary>
        /// Index to return to when a switch away from a modified job is refused.
        /// </summary>
        private int PreviouslySelectedJobIndex { get; set; }

        #endregion

        /// <summary>
        /// Captured on the UI thread so Init, which runs on a pool thread, can post control updates
        /// back to it.
        /// </summary>
        private SynchronizationContext synchronizationContext { get; set; }

        public AutomaticReportDownloadConfigurator()
        {
            InitializeComponent();
            AddEventHandlers();
        }

        /// <summary>
        /// Turns the definitions result into UI state. On anything but OK it shows a red error,
        /// hides the progress bar and disables Save, Delete and Restart. It returns false so Init
        /// stops there.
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

            btnRestartService.Enabled = false;
            btnDelete.Enabled = false;
            btnSave.Enabled = false;

            lblResult.ForeColor = Color.Red;
            lblResult.Visible = true;
            progressBar1.Visible = false;

            return false;
        }

        /// <summary>
        /// Same handling as for definitions, applied to the favorite reports result.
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
                lblResult.Text = "Failed to get favorite reports. Please check the ApiAddress or AuthCode";
            }

            btnRestartService.Enabled = false;
            btnDelete.Enabled = false;
            btnSave.Enabled = false;

            lblResult.ForeColor = Color.Red;
            lblResult.Visible = true;
            progressBar1.Visible = false;

            return false;
        }

        /// <summary>
        /// Loads the saved jobs and makes sure the placeholder exists. It needs AllDefinitions and
        /// AllFavoriteReports to be set first. When reading fails, the list handed out by
        /// TryGetAllJobs is saved back and then used.
        /// </summary>
        private void LoadControlsDataFromXml()
        {
            List<Job> jobs;
            if (!JobManager.TryGetAllJobs(out jobs))
            {
                JobManager.SaveJobs(jobs, false);
            }

            // The placeholder is added only if the saved jobs lack one. Its report is the first
            // definition, else the first favorite report, else none (0, 0).
            if (jobs.FirstOrDefault(item => item.Id == Guid.Empty) == null)
            {
                if (AllDefinitions.Any())
                {
                    var firstDefinitionId = AllDefinitions.First().Key;
                    jobs.Add(GetDefaultJobSettings(firstDefinitionId, 0));
                }
                else if (AllFavoriteReports.Any())
                {
                    var firstFavoriteReportId = AllFavoriteReports.First().Key;
                    jobs.Add(GetDefaultJobSettings(0, firstFavoriteReportId));
                }
                else
                {
                    jobs.Add(GetDefaultJobSettings(0, 0));
                }
            }

            // Throws if two saved jobs share an Id.
            Jobs = jobs.ToDictionary(job => job.Id);
        }

        /// <summary>
        /// Must run on the UI thread, because Current there is the context that Init posts to. The
        /// panel stays disabled while loading.
        /// </summary>
        private void BeginInit()
        {
            synchronizationContext = SynchronizationContext.Current;

            flowLayoutPanel3.Enabled = false;
            progressBar1.Visible = true;
            lblResult.Visible = false;
            IsInitFinished = false;

            // The API calls run off the UI thread so the form stays responsive while they wait.
            Task.Run(() =>
            {
                Init();
            });
        }

        /// <summary>
        /// Runs on a pool thread. Only the API calls happen here; every control access goes through
        /// the posted callback.
        /// </summary>
        private void Init()
        {
            List<DataCollectorDefinition> definitions;
            List<FavoriteReport> favoriteReports;

            // Both calls run even if the first fails; their results are checked in order on the UI
            // thread.
            TabDataProvider.GetCompanyDataCollectorReportDefinitionRet getDefinitionRet = TabDataProvider.GetCompanyDataCollectorReportDefinitions(Settings.AuthCode, Settings.ApiAddress, out definitions);
            TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet getFavoriteReportsRet = TabDataProvider.GetSavedFavoriteReportsForRegistratorUser(Settings.AuthCode, Settings.ApiAddress, out favoriteReports);

            synchronizationContext.Post(o =>
            {
                if (!TryGetDataCollectorDefinitions(getDefinitionRet, definitions))
                {
                    return;
                }

                if (!TryGetFavoriteReports(getFavoriteReportsRet, favoriteReports))
                {
                    return;
                }


                // With neither list, IsInitFinished stays false and the panel stays disabled, so
                // showing it again retries the load.
                if (!definitions.Any() && !favoriteReports.Any())
                {
                    lblResult.Text = "There are no custom report definitions and favorite reports assigned";
                    lblResult.Visible = true;
                    progressBar1.Visible = false;

                    return;
                }

                // ToDictionary throws if the API returns the same Id twice.
                AllDefinitions = definitions.ToDictionary(item => item.Id);
                AllFavoriteReports = favoriteReports.ToDictionary(item => item.Id);

                // Binding the target types fires their change handler, which fills ddlReports from
                // AllDefinitions, so the dictionaries above must be set first.
                SetTargetTypeDropdown();

                bool isServiceAvailable;
                // A missing service stops setup here, leaving the editor disabled.
                ProcessServiceAvailability(out isServiceAvailable);

                if (!isServiceAvailable)
                {
                    return;
                }

                // Jobs must exist before SetDataSources binds ddlJobs from them. That binding
                // selects the first job while IsInitFinished is still false, so no dirty check
                // runs.
                LoadControlsDataFromXml();
                SetDataSources();
                SetControlsVisibility();

                flowLayoutPanel3.Visible = true;
                // From here on, job switches go through the unsaved-changes check.
                IsInitFinished = true;

                flowLayoutPanel3.Enabled = true;
                progressBar1.Visible = false;

            }, null);
        }

        /// <summary>
        /// Save, Delete, Restart and Reset need the service to be installed. Stop also needs it to
        /// be running or starting.
        /// </summary>
        private void ProcessServiceAvailability(out bool isServiceAvailable)
        {
            bool isServiceRunning;
            GetServiceData(out isServiceAvailable, out isServiceRunning);

            btnSave.Enabled = isServiceAvailable;
            btnDelete.Enabled = isServiceAvailable;
            btnRestartService.Enabled = isServiceAvailable;
            btnRevertChanges.Enabled = isServiceAvailable;
            btnStopService.Enabled = isServiceRunning;

            if (!isServiceAvailable)
            {
                lblResult.Text = "Cannot parametrize service if it does not exist";
                lblResult.ForeColor = Color.Red;
                lblResult.Visible = true;
            }
        }

        /// <summary>
        /// Looks up the service by an exact ServiceName match. Any exception counts as "not
        /// installed".
        /// </summary>
        private void GetServiceData(out bool doesServiceExist, out bool isServiceRunning)
        {
            try
            {
                var entry = System.ServiceProcess.ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == Settings.ServiceName);

                if (entry == null)
                {
                    LogUtils.Log(String.Empty, @"Could not find service with the following name: " + Settings.ServiceName, LogUtils.LogLevel.Error);
                    doesServiceExist = false;
                    isServiceRunning = false;

                    return;
                }

                // StartPending counts as running, so Stop is offered while the service is still
                // starting.
                isServiceRunning = entry.Status == System.ServiceProcess.ServiceControllerStatus.Running || entry.Status == System.ServiceProcess.ServiceControllerStatus.StartPending;
                doesServiceExist = true;
            }
            catch (Exception e)
            {
                LogUtils.Log(String.Empty, String.Format("Could not find service with the following name: {0}, message: {1}", Settings.ServiceName, e.Message), LogUtils.LogLevel.Critical);
                doesServiceExist = false;
                isServiceRunning = false;
            }
        }

        /// <summary>
        /// Hides the interval-specific inputs and the result label.
        /// </summary>
        private void SetControlsVisibility()
        {
            nudPreviousDays.Visible = false;
            lblPreviousDays.Visible = false;

            lblCustomTypeStartDay.Visible = false;
            dpCustomTypeStartDay.Visible = false;
            lblCustomTypeEndDay.Visible = false;
            dpCustomTypeEndDay.Visible = false;

            lblResult.Visible = false;
        }

        /// <summary>
        /// Item ids are TargetType values, so SelectedValue casts straight back to TargetType.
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

        private void SetDataSources()
        {
            // Ids 0 to 3 are the indexes that GetReportDownloadSchedule, IsFormValid and
            // LoadControlDataToUI test; reordering these items breaks all three.
            bsSchedule.DataSource = new List<ComboItem>
            {
                new ComboItem(0, "Per minutes"),
                new ComboItem(1, "Daily"),
                new ComboItem(2, "Weekly"),
                new ComboItem(3, "Monthly")
            };

            ddlSchedule.DataSource = bsSchedule.DataSource;
            ddlSchedule.DisplayMember = "Text";
            ddlSchedule.ValueMember = "Id";

            bsScheduleWeekly.DataSource = new List<ComboItem>
            {
                new ComboItem(0, DayOfWeek.Sunday.ToString()),
                new ComboItem(1, DayOfWeek.Monday.ToString()),
                new ComboItem(2, DayOfWeek.Tuesday.ToString()),
                new ComboItem(3, DayOfWeek.Wednesday.ToString()),
                new ComboItem(4, DayOfWeek.Thursday.ToString()),
                new ComboItem(5, DayOfWeek.Friday.ToString()),
                new ComboItem(6, DayOfWeek.Saturday.ToString())
            };

            // The items are boxed ReportIntervalType values, so SelectedValue casts to the enum
            // and SelectedItem can be set from a job's Type.
            ddlReportIntervalTypes.DataSource = Enum.GetValues(typeof(ReportIntervalType));

            // Ordered by Guid. Guid.Empty compares lowest, so the placeholder is always the first
            // item and the one selected after binding.
            bsJobs.DataSource = Jobs.Select(item => new ComboItem2(item.Key, item.Value.Name)).OrderBy(item => item.Id).ToList();
            ddlJobs.DataSource = bsJobs.DataSource;
            ddlJobs.DisplayMember = "Text";
            ddlJobs.ValueMember = "Id";
        }

        /// <summary>
        /// Only this handler is attached here; the others are wired in InitializeComponent.
        /// </summary>
        private void AddEventHandlers()
        {  
            ddlReportIntervalTypes.SelectedIndexChanged += automaticReportIntervalTypeDropDown_SelectedIndexChanged;
        }

        /// <summary>
        /// Shows the day count only for PreviousDays and the start and end pickers only for Custom.
        /// </summary>
        private void automaticReportIntervalTypeDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbValue = (ReportIntervalType) ddlReportIntervalTypes.SelectedValue;

            if (cbValue == ReportIntervalType.PreviousDays)
            {
                lblPreviousDays.Visible = true;
                nudPreviousDays.Visible = true;
            }
            else
            {
                lblPreviousDays.Visible = false;
                nudPreviousDays.Visible = false;
            }

            if (cbValue == ReportIntervalType.Custom)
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

        private void automaticbtnBrowseDownloadPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                tbDownloadOutputPath.Text = dlg.SelectedPath;
            }
        }

        private void automaticdpCustomTypeStartDay_ValueChanged_1(object sender, EventArgs e)
        {
            TrySetErrorForCustomTypeStartAndEndDay();
        }

        private void automaticdpCustomTypeEndDay_ValueChanged_1(object sender, EventArgs e)
        {
            TrySetErrorForCustomTypeStartAndEndDay();
        }

        /// <summary>
        /// Blank pieces are skipped and int.TryParse allows surrounding spaces. For example, "1,
        /// 2,,3" is valid, "1,x" is not, and empty text is valid.
        /// </summary>
        private bool AreUserIdsValid()
        {
            var userIdStrings = tbUserIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item));

            foreach (var userId in userIdStrings)
            {
                int n;

                if (!int.TryParse(userId, out n))
                {
                    return false;
                }
            }

            return true;
        }

        private bool AreUserGroupIdsValid()
        {
            var userGroupIdStrings = tbUserGroupIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item));

            foreach (var userGroupId in userGroupIdStrings)
            {
                int n;

                if (!int.TryParse(userGroupId, out n))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A blank message shows the error icon with no tooltip. The comparison covers full
        /// DateTime values, time of day included.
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

            btnSave.Enabled = IsFormValid();
        }

        private void flowLayoutPanel3_VisibleChanged(object sender, EventArgs e)
        {
            // Once loaded, showing the panel again keeps the form as it is.
            if (!IsInitFinished)
                BeginInit();
        }

        private void tbJobName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbJobName.Text))
            {
                errorJobName.SetError(tbJobName, "tbJobName");
            }
            else
            {
                errorJobName.Clear();
            }

            btnSave.Enabled = IsFormValid();
        }

        /// <summary>
        /// The flag is raised before ddlJobs is rebound, so the selection changes caused by
        /// rebinding do not trigger the dirty check. The placeholder stays in Jobs and is saved
        /// too.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            IsJobCreationInProgress = true;

            lblResult.Visible = false;
            var selectedJob = (ComboItem2)ddlJobs.SelectedItem;

            var job = GetJobDataFromUI(selectedJob.Id);

            // A new job got a fresh Guid in GetJobDataFromUI, so it is added, and the placeholder
            // remains for the next new job.
            if (selectedJob.Id == Guid.Empty)
            {
                Jobs.Add(job.Id, job);
            }
            else
            {
                Jobs[selectedJob.Id] = job;
            }

            var jobCbItems = Jobs.Select(item => new ComboItem2(item.Key, item.Value.Name)).OrderBy(item => item.Id).ToList();

            bsJobs.DataSource = jobCbItems;
            ddlJobs.DataSource = bsJobs.DataSource;
            ddlJobs.DisplayMember = "Text";
            ddlJobs.ValueMember = "Id";
            // Rebinding resets the selection to the first item, so the saved job is selected again
            // by its Id.
            ddlJobs.SelectedIndex = jobCbItems.FindIndex(item => item.Id == job.Id);

            // Writes the full job list, not just the edited job.
            JobManager.SaveJobs(Jobs.Values.ToList(), false);

            IsJobCreationInProgress = false;

            lblResult.Text = "Successfully saved changes, but they will only take effect when the service is restarted!";
            lblResult.ForeColor = Color.Green;
            lblResult.Visible = true;
        }

        /// <summary>
        /// The placeholder cannot be deleted. After rebinding, the first item (the placeholder) is
        /// loaded. The removed job no longer being in Jobs makes IsFormDirty return false.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            var selectedJob = (ComboItem2)ddlJobs.SelectedItem;

            if (selectedJob.Id == Guid.Empty)
            {
                //Cant delete unsaved job
                return;
            }

            if (MessageBox.Show("Are you sure you wish to delete this Job?", "Delete confirmation ", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                return;
            }

            Jobs.Remove(selectedJob.Id);

            JobManager.SaveJobs(Jobs.Values.ToList(), false);

            bsJobs.DataSource = Jobs.Select(item => new ComboItem2(item.Key, item.Value.Name)).OrderBy(item => item.Id).ToList();
            ddlJobs.DataSource = bsJobs.DataSource;
            ddlJobs.DisplayMember = "Text";
            ddlJobs.ValueMember = "Id";

            lblResult.Text = "Job has been successfully deleted, but it will only take effect when the service is restarted!";
            lblResult.ForeColor = Color.Green;
            lblResult.Visible = true;
        }

        /// <summary>
        /// Runs on the UI thread and can block it for up to 10 seconds waiting for Stopped and 10
        /// more waiting for Running. A timeout throws and is reported below.
        /// </summary>
        private void btnRestartService_Click(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            var timeout = 10000; // 10 seconds

            try
            {
                using (var service = new System.ServiceProcess.ServiceController(Settings.ServiceName))
                {
                    var timeoutTimeSpan = TimeSpan.FromMilliseconds(timeout);

                    // Stop is skipped if the service is already stopped or stopping; the wait
                    // below covers both cases.
                    if (service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped
                        && service.Status != System.ServiceProcess.ServiceControllerStatus.StopPending)
                    {
                        service.Stop();
                    }

                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeoutTimeSpan);

                    service.Start();
                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeoutTimeSpan);
                }
            }
            catch (Exception se)
            {
                LogUtils
                    .Log(String.Empty, @"Failed to restart service, message: " + se, LogUtils.LogLevel.Critical);

                lblResult.Text = "Failed to restart service";
                lblResult.ForeColor = Color.Red;
                lblResult.Visible = true;

                return;
            }

            lblResult.Text = "The service has been successfully restarted";
            lblResult.ForeColor = Color.Green;
            lblResult.Visible = true;
            // The service is running again, so Stop becomes available.
            btnStopService.Enabled = true;
        }

        /// <summary>
        /// Every rule is checked; none short-circuits. The custom start must not be after the end,
        /// even when the interval is not Custom. Weekly (index 2) needs at least one day. A fixed
        /// name needs a file name and excludes daily split files. A report must be selected.
        /// </summary>
        private bool IsFormValid()
        {
            var isFormValid = true;

            if (string.IsNullOrWhiteSpace(tbJobName.Text))
            {
                isFormValid = false;
            }
            if (string.IsNullOrWhiteSpace(tbDownloadOutputPath.Text))
            {
                isFormValid = false;
            }
            if (string.IsNullOrWhiteSpace(tbSheetName.Text))
            {
                isFormValid = false;
            }
            if (!AreUserIdsValid())
            {
                isFormValid = false;
            }
            if (!AreUserGroupIdsValid())
            {
                isFormValid = false;
            }
            if (dpCustomTypeStartDay.Value > dpCustomTypeEndDay.Value)
            {
                isFormValid = false;
            }

            if (ddlSchedule.SelectedIndex == 2)
            {
                if (!cbSunday.Checked && !cbMonday.Checked && !cbTuesday.Checked && !cbWednesday.Checked && !cbThursday.Checked && !cbFriday.Checked && !cbSaturday.Checked)
                {
                    isFormValid = false;
                }
            }

            if (rbUseFixName.Checked)
            {
                if (string.IsNullOrWhiteSpace(tbFileName.Text))
                {
                    isFormValid = false;
                }

                if (cbSplitResultInDailyFiles.Checked)
                {
                    isFormValid = false;
                }
            }

            int selectedValue;
            // SelectedValue is null before the report list is bound.
            if (ddlReports.SelectedValue == null || !int.TryParse(ddlReports.SelectedValue.ToString(), out selectedValue))
            {
                isFormValid = false;
            }
            return isFormValid;
        }

        private void automatictbReportDownloadOutputPath_TextChanged_1(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbDownloadOutputPath.Text))
            {
                errorReportDownloadOutputPath.SetError(tbDownloadOutputPath, " ");
            }
            else
            {
                errorReportDownloadOutputPath.Clear();
            }

            btnSave.Enabled = IsFormValid();
        }

        private void automatictbSheetName_TextChanged_1(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbSheetName.Text))
            {
                errorSheetName.SetError(tbSheetName, " ");
            }
            else
            {
                errorSheetName.Clear();
            }

            btnSave.Enabled = IsFormValid();
        }

        private void automatictbUserIds_TextChanged_1(object sender, EventArgs e)
        {
            if (!AreUserIdsValid())
            {
                errorUserIds.SetError(tbUserIds, " ");
            }
            else
            {
                errorUserIds.Clear();
            }

            btnSave.Enabled = IsFormValid();
        }

        private void automatictbUserGroupIds_TextChanged_1(object sender, EventArgs e)
        {
            if (!AreUserGroupIdsValid())
            {
                errorUserGroupIds.SetError(tbUserGroupIds, " ");
            }
            else
            {
                errorUserGroupIds.Clear();
            }

            btnSave.Enabled = IsFormValid();
        }

        /// <summary>
        /// Builds a Job from the controls. The id boxes must pass AreUserIdsValid first, because a
        /// piece that does not parse ends the whole process. Distinct runs on raw pieces, so "1,1"
        /// gives [1] but "1, 1" gives [1, 1].
        /// </summary>
        private Job GetJobDataFromUI(Guid selectedJobId)
        {
            var userIdStrings = tbUserIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item));
            var userIds = new List<int>();

            var userGroupIdStrings = tbUserGroupIds.Text.Split(',').Distinct().Where(item => !string.IsNullOrWhiteSpace(item));
            var userGroupIds = new List<int>();

            foreach (var userId in userIdStrings)
            {
                int userIdInt;

                if (!int.TryParse(userId, out userIdInt))
                {
                    LogUtils.Log(String.Empty, "Could not parse string userId to int, UserId: " + userId, LogUtils.LogLevel.Critical);
                    // Exits the whole tool with code 1, which is why callers validate the text
                    // first.
                    Environment.Exit(1);
                }

                userIds.Add(userIdInt);
            }

            foreach (var userGroupId in userGroupIdStrings)
            {
                int userGroupIdInt;

                if (!int.TryParse(userGroupId, out userGroupIdInt))
                {
                    LogUtils.Log(String.Empty, "Could not parse string userGroupId to int, UserGroupId: " + userGroupId, LogUtils.LogLevel.Critical);
                    Environment.Exit(1);
                }

                userGroupIds.Add(userGroupIdInt);
            }

            var type = (ReportIntervalType)ddlReportIntervalTypes.SelectedValue;
            var downloadSchedule = GetReportDownloadSchedule();
            var fileNameType = ReportFileNameType.Suffix;

            if (rbUseFixName.Checked)
            {
                fileNameType = ReportFileNameType.Fix;
            }

            // Decides which of ReportDefinitionId and FavoriteReportId gets the selected id; the
            // other is set to 0.
            var targetType = (TargetType) ddlTargetTypes.SelectedValue;

            // The placeholder gets a new Guid, while existing jobs keep theirs. Interval fields
            // not used by the chosen type are null, and custom days are cut to the date. Empty id
            // lists become null, and IsFormDirty relies on that.
            var job = new Job
            {
                Id = selectedJobId == Guid.Empty ? Guid.NewGuid() : selectedJobId,
                Name = tbJobName.Text,
                ReportOutputPath = tbDownloadOutputPath.Text,
                ReportFileName = tbFileName.Text,
                ReportFileNameType = fileNameType,
                ReportDefinitionId = targetType == TargetType.CustomReport ? ((ComboItem)ddlReports.SelectedItem).Id : 0,
                FavoriteReportId = targetType == TargetType.FavoriteReport ? ((ComboItem)ddlReports.SelectedItem).Id : 0,
                ReportDownloadSchedule = downloadSchedule,
                SheetName = tbSheetName.Text,
                ReportMinimalTimeForIdleStatusInSec = decimal.ToInt32(nudMinimalTimeForIdleStatusInSec.Value),
                UserLimitPerRequest = (int)nudMaxAffectedUsers.Value,
                IsServerSideCompressionRequired = cbIsServerSideCompressionRequired.Checked,
                ReportInterval = new ReportInterval
                {
                    Type = type,
                    PreviousDaysAmount = type != ReportIntervalType.PreviousDays ? (int?) null : (decimal.ToInt32(nudPreviousDays.Value)),
                    CustomStartDay = type != ReportIntervalType.Custom ? (DateTime?) null : new DateTime(dpCustomTypeStartDay.Value.Year, dpCustomTypeStartDay.Value.Month, dpCustomTypeStartDay.Value.Day),
                    CustomEndDay = type != ReportIntervalType.Custom ? (DateTime?) null : new DateTime(dpCustomTypeEndDay.Value.Year, dpCustomTypeEndDay.Value.Month, dpCustomTypeEndDay.Value.Day),
                },
                ReportWorkerIds = userIds.Any() ? userIds.ToArray() : null,
                ReportWorkerGroupIds = userGroupIds.Any() ? userGroupIds.ToArray() : null,
                ReportDownloadResultSplitType = cbSplitResultInDailyFiles.Checked ? ReportDownloadResultSplitType.Daily : ReportDownloadResultSplitType.None,
            };

            return job;
        }

        /// <summary>
        /// Maps ddlSchedule's index to a schedule: 0 per minute, 1 daily, 2 weekly, 3 monthly.
        /// Times keep hours, minutes and seconds only, e.g. 14:30:15.
        /// </summary>
        private ReportDownloadScheduleBase GetReportDownloadSchedule()
        {
            ReportDownloadScheduleBase result;

            if (ddlSchedule.SelectedIndex == 0)
            {
                result = new ReportDownloadSchedulePerMinute
                {
                    StartIntervalInMinutes = decimal.ToInt32(nudSchedulePerMinutesExecutionFrequency.Value)
                };
            }
            else if (ddlSchedule.SelectedIndex == 1)
            {
                result = new ReportDownloadScheduleDaily
                {
                    StartTime = new TimeSpan(dpScheduleDaily.Value.Hour, dpScheduleDaily.Value.Minute, dpScheduleDaily.Value.Second)
                };
            }
            else if (ddlSchedule.SelectedIndex == 2)
            {
                // Days are added Sunday to Saturday, the order IsFormDirty compares with
                // SequenceEqual.
                var startDays = new List<DayOfWeek>();

                if (cbSunday.Checked) startDays.Add(DayOfWeek.Sunday);
                if (cbMonday.Checked) startDays.Add(DayOfWeek.Monday);
                if (cbTuesday.Checked) startDays.Add(DayOfWeek.Tuesday);
                if (cbWednesday.Checked) startDays.Add(DayOfWeek.Wednesday);
                if (cbThursday.Checked) startDays.Add(DayOfWeek.Thursday);
                if (cbFriday.Checked) startDays.Add(DayOfWeek.Friday);
                if (cbSaturday.Checked) startDays.Add(DayOfWeek.Saturday);

                result = new ReportDownloadScheduleWeekly
                {
                    StartDays = startDays,
                    StartTime = new TimeSpan(dpScheduleWeekly.Value.Hour, dpScheduleWeekly.Value.Minute, dpScheduleWeekly.Value.Second)
                };
            }
            else if (ddlSchedule.SelectedIndex == 3)
            {
                result = new ReportDownloadScheduleMonthly
                {
                    StartTime = new TimeSpan(dpScheduleMonthly.Value.Hour, dpScheduleMonthly.Value.Minute, dpScheduleMonthly.Value.Second),
                    DayOfMonth = decimal.ToInt32(nudScheduleMonthly.Value)
                };
            }
            else
            {
                // Reached when nothing is selected (index -1).
                throw new Exception("Invalid selectedindex of ddlSchedule");
            }

            return result;
        }

        /// <summary>
        /// Loads the chosen job unless the shown job has unsaved changes. In that case the
        /// selection returns to the previous job.
        /// </summary>
        private void ddlJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            var selectedJob = (ComboItem2)ddlJobs.SelectedItem;

            // After init, reselecting the shown job does nothing. This also ends the re-entry
            // caused by the snap-back below.
            if (IsInitFinished && PreviouslySelectedJobId == selectedJob.Id)
            {
                return;
            }

            if (IsInitFinished && !IsJobCreationInProgress && selectedJob.Id != PreviouslySelectedJobId && IsFormDirty())
            {
                // Setting the index re-enters this handler with the previous job's Id, which
                // returns early above.
                ddlJobs.SelectedIndex = PreviouslySelectedJobIndex;

                // A box with only an OK button returns OK, so the new job is never loaded on this
                // path.
                if (MessageBox.Show("The currently selected Job has been modified but not saved yet. Please save or revert the changes", "Found unsaved changes ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    return;
                }
            }

            LoadControlDataToUI(selectedJob.Id);
        }

        /// <summary>
        /// Writes a job into the controls and then records it as the shown job. Throws if the Id is
        /// not in Jobs. A report id that no longer exists is replaced in the stored Job itself, by
        /// the first available id or 0.
        /// </summary>
        private void LoadControlDataToUI(Guid selectedJobId)
        {
            var job = Jobs[selectedJobId];

            tbDownloadOutputPath.Text = job.ReportOutputPath;

            // The placeholder shows an empty name; IsFormDirty ignores its name for the same
            // reason.
            tbJobName.Text = job.Id == Guid.Empty ? "" : job.Name;

            tbSheetName.Text = job.SheetName;

            if (job.IsFavouriteReport)
            {
                if (!AllFavoriteReports.ContainsKey(job.FavoriteReportId))
                {
                    job.FavoriteReportId = AllFavoriteReports.Keys.FirstOrDefault();
                }

                // The target type is set first because its change handler refills ddlReports,
                // which must hold the right list before the report id is selected.
                ddlTargetTypes.SelectedValue = (int) TargetType.FavoriteReport;
                ddlReports.SelectedValue = job.FavoriteReportId;
            }
            else
            {
                if (!AllDefinitions.ContainsKey(job.ReportDefinitionId))
                {
                    job.ReportDefinitionId = AllDefinitions.Keys.FirstOrDefault();
                }

                ddlTargetTypes.SelectedValue = (int) TargetType.CustomReport;
                ddlReports.SelectedValue = job.ReportDefinitionId;
            }

            // Fires the interval handler, which sets the matching visibility.
            ddlReportIntervalTypes.SelectedItem = job.ReportInterval.Type;

            if (job.ReportInterval.Type == ReportIntervalType.Custom)
            {
                lblCustomTypeStartDay.Visible = true;
                dpCustomTypeStartDay.Visible = true;
                lblCustomTypeEndDay.Visible = true;
                dpCustomTypeEndDay.Visible = true;

                // Throws if a Custom interval has no stored days.
                dpCustomTypeStartDay.Value = job.ReportInterval.CustomStartDay.Value;
                dpCustomTypeEndDay.Value = job.ReportInterval.CustomEndDay.Value;
            }
            else if (job.ReportInterval.Type == ReportIntervalType.PreviousDays)
            {
                // A stored amount outside the control's range (0 to 10000) throws.
                nudPreviousDays.Value = job.ReportInterval.PreviousDaysAmount.Value;
                lblPreviousDays.Visible = true;
                nudPreviousDays.Visible = true;
            }

            // Joined with ", ". The spaces parse back, e.g. [3, 7] gives "3, 7" and back to [3,
            // 7].
            tbUserIds.Text = job.ReportWorkerIds == null ? "" : string.Join(", ", job.ReportWorkerIds);
            tbUserGroupIds.Text = job.ReportWorkerGroupIds == null ? "" : string.Join(", ", job.ReportWorkerGroupIds);

            if (job.ReportDownloadSchedule is ReportDownloadSchedulePerMinute)
            {
                var schedule = (ReportDownloadSchedulePerMinute)job.ReportDownloadSchedule;

                // The control allows 10 to 10000; a stored value outside that range throws.
                nudSchedulePerMinutesExecutionFrequency.Value = schedule.StartIntervalInMinutes;
                ddlSchedule.SelectedIndex = 0;
            }
            else if (job.ReportDownloadSchedule is ReportDownloadScheduleDaily)
            {
                var t = DateTime.Today;
                var schedule = (ReportDownloadScheduleDaily)job.ReportDownloadSchedule;

                // Today's date plus the stored time; only the time part is read back on save.
                dpScheduleDaily.Value = new DateTime(t.Year, t.Month, t.Day, schedule.StartTime.Hours, schedule.StartTime.Minutes, schedule.StartTime.Seconds, schedule.StartTime.Milliseconds);
                ddlSchedule.SelectedIndex = 1;
            }
            else if (job.ReportDownloadSchedule is ReportDownloadScheduleWeekly)
            {
                var t = DateTime.Today;
                var schedule = (ReportDownloadScheduleWeekly)job.ReportDownloadSchedule;

                dpScheduleWeekly.Value = new DateTime(t.Year, t.Month, t.Day, schedule.StartTime.Hours, schedule.StartTime.Minutes, schedule.StartTime.Seconds, schedule.StartTime.Milliseconds);

                // Cleared first so days from the previously shown job do not carry over.
                cbSunday.Checked = false;
                cbMonday.Checked = false;
                cbTuesday.Checked = false;
                cbWednesday.Checked = false;
                cbThursday.Checked = false;
                cbFriday.Checked = false;
                cbSaturday.Checked = false;

                foreach (var dayOfWeek in schedule.StartDays)
                {
                    if (dayOfWeek == DayOfWeek.Sunday) cbSunday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Monday) cbMonday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Tuesday) cbTuesday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Wednesday) cbWednesday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Thursday) cbThursday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Friday) cbFriday.Checked = true;
                    if (dayOfWeek == DayOfWeek.Saturday) cbSaturday.Checked = true;
                }

                ddlSchedule.SelectedIndex = 2;
            }
            else if (job.ReportDownloadSchedule is ReportDownloadScheduleMonthly)
            {
                var t = DateTime.Today;
                var schedule = (ReportDownloadScheduleMonthly)job.ReportDownloadSchedule;

                // The control allows 0 to 10000; a stored day outside that range throws.
                nudScheduleMonthly.Value = schedule.DayOfMonth;

                dpScheduleMonthly.Value = new DateTime(t.Year, t.Month, t.Day, schedule.StartTime.Hours, schedule.StartTime.Minutes, schedule.StartTime.Seconds, schedule.StartTime.Milliseconds);
                ddlSchedule.SelectedIndex = 3;
            }
            else
            {
                throw new Exception("Invalid job ReportDownloadSchedule type");
            }

            if (job.ReportInterval != null)
            {
                if (job.ReportInterval.Type == ReportIntervalType.PreviousDays)
                {
                    nudPreviousDays.Value = job.ReportInterval.PreviousDaysAmount.Value;
                    nudPreviousDays.Visible = true;
                    lblPreviousDays.Visible = true;
                }
                else if (job.ReportInterval.Type == ReportIntervalType.Custom)
                {
                    dpCustomTypeStartDay.Value = job.ReportInterval.CustomStartDay.Value;
                    dpCustomTypeEndDay.Value = job.ReportInterval.CustomEndDay.Value;
                    lblCustomTypeStartDay.Visible = true;
                    dpCustomTypeStartDay.Visible = true;
                    lblCustomTypeEndDay.Visible = true;
                    dpCustomTypeEndDay.Visible = true;
                }
            }

            cbSplitResultInDailyFiles.Checked = job.ReportDownloadResultSplitType == ReportDownloadResultSplitType.Daily;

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
                throw new Exception("Invalid job ReportFileNameType");
            }


            // A stored value above 10000 throws.
            nudMinimalTimeForIdleStatusInSec.Value = job.ReportMinimalTimeForIdleStatusInSec;
            // Throws if the stored job has no UserLimitPerRequest. The range is 0 to 10000, and
            // the help text gives 0 as all users in one request.
            nudMaxAffectedUsers.Value = job.UserLimitPerRequest.Value;

            cbIsServerSideCompressionRequired.Checked = job.IsServerSideCompressionRequired;

            btnSave.Enabled = IsFormValid();
            // Only saved jobs can be deleted.
            btnDelete.Enabled = selectedJobId != Guid.Empty;

            // Recorded last, after the controls are filled, so the dirty check compares against
            // this job's values.
            PreviouslySelectedJobId = selectedJobId;
            PreviouslySelectedJobIndex = ddlJobs.SelectedIndex;
        }

        /// <summary>
        /// Compares the stored job with one built from the controls. A job missing from Jobs, such
        /// as one just deleted, never counts as modified.
        /// </summary>
        private bool IsFormDirty()
        {
            if (!Jobs.ContainsKey(PreviouslySelectedJobId))
            {
                return false;
            }

            // Ids that do not parse are an unsaved change, and GetJobDataFromUI cannot read them.
            if (!AreUserIdsValid() || !AreUserGroupIdsValid())
            {
                return true;
            }

            var oldSettings = Jobs[PreviouslySelectedJobId];
            var newSettings = GetJobDataFromUI(PreviouslySelectedJobId);

            // The placeholder's name is shown blank, so it is not compared.
            if (oldSettings.Id != Guid.Empty && oldSettings.Name != newSettings.Name)
            {
                return true;
            }

            if (oldSettings.ReportOutputPath != newSettings.ReportOutputPath)
            {
                return true;
            }

            if (oldSettings.ReportFileName != newSettings.ReportFileName)
            {
                return true;
            }

            if (oldSettings.ReportFileNameType != newSettings.ReportFileNameType)
            {
                return true;
            }

            if (oldSettings.SheetName != newSettings.SheetName)
            {
                return true;
            }

            if (oldSettings.ReportDefinitionId != newSettings.ReportDefinitionId)
            {
                return true;
            }

            if (oldSettings.FavoriteReportId != newSettings.FavoriteReportId)
            {
                return true;
            }

            // Types are compared first so the casts in the blocks below cannot fail.
            if (oldSettings.ReportDownloadSchedule.GetType() != newSettings.ReportDownloadSchedule.GetType())
            {
                return true;
            }

            if (oldSettings.ReportDownloadSchedule is ReportDownloadSchedulePerMinute)
            {
                var oldS = (ReportDownloadSchedulePerMinute)oldSettings.ReportDownloadSchedule;
                var newS = (ReportDownloadSchedulePerMinute)newSettings.ReportDownloadSchedule;

                if (oldS.StartIntervalInMinutes != newS.StartIntervalInMinutes)
                {
                    return true;
                }
            }

            if (oldSettings.ReportDownloadSchedule is ReportDownloadScheduleDaily)
            {
                var oldS = (ReportDownloadScheduleDaily)oldSettings.ReportDownloadSchedule;
                var newS = (ReportDownloadScheduleDaily)newSettings.ReportDownloadSchedule;

                if (oldS.StartTime != newS.StartTime)
                {
                    return true;
                }
            }

            if (oldSettings.ReportDownloadSchedule is ReportDownloadScheduleWeekly)
            {
                var oldS = (ReportDownloadScheduleWeekly)oldSettings.ReportDownloadSchedule;
                var newS = (ReportDownloadScheduleWeekly)newSettings.ReportDownloadSchedule;

                if (oldS.StartTime != newS.StartTime)
                {
                    return true;
                }
                if (oldS.StartDays.Count != newS.StartDays.Count)
                {
                    return true;
                }
                // Order matters: a stored list not in Sunday-to-Saturday order counts as changed.
                if (!oldS.StartDays.SequenceEqual(newS.StartDays))
                {
                    return true;
                }
            }

            if (oldSettings.ReportDownloadSchedule is ReportDownloadScheduleMonthly)
            {
                var oldS = (ReportDownloadScheduleMonthly)oldSettings.ReportDownloadSchedule;
                var newS = (ReportDownloadScheduleMonthly)newSettings.ReportDownloadSchedule;

                if (oldS.DayOfMonth != newS.DayOfMonth)
                {
                    return true;
                }
                if (oldS.StartTime != newS.StartTime)
                {
                    return true;
                }
            }

            if (oldSettings.ReportInterval.Type != newSettings.ReportInterval.Type)
            {
                return true;
            }

            // PreviousDaysAmount.Value throws if the stored job lacks it.
            if (oldSettings.ReportInterval.Type == ReportIntervalType.PreviousDays && newSettings.ReportInterval.Type == ReportIntervalType.PreviousDays)
            {
                if (oldSettings.ReportInterval.PreviousDaysAmount.Value != newSettings.ReportInterval.PreviousDaysAmount.Value)
                {
                    return true;
                }
            }

            if (oldSettings.ReportInterval.Type == ReportIntervalType.Custom && newSettings.ReportInterval.Type == ReportIntervalType.Custom)
            {
                if (oldSettings.ReportInterval.CustomStartDay.Value != newSettings.ReportInterval.CustomStartDay.Value)
                {
                    return true;
                }

                if (oldSettings.ReportInterval.CustomEndDay.Value != newSettings.ReportInterval.CustomEndDay.Value)
                {
                    return true;
                }
            }

            if (oldSettings.UserLimitPerRequest != newSettings.UserLimitPerRequest)
            {
                return true;
            }

            if (oldSettings.ReportMinimalTimeForIdleStatusInSec != newSettings.ReportMinimalTimeForIdleStatusInSec)
            {
                return true;
            }

            // Because empty text saves as null, an empty box matches a job with no ids.
            if (oldSettings.ReportWorkerGroupIds == null && newSettings.ReportWorkerGroupIds != null || newSettings.ReportWorkerGroupIds == null && oldSettings.ReportWorkerGroupIds != null)
            {
                return true;
            }

            // Order matters: "1,2" against stored [2, 1] counts as changed.
            if (oldSettings.ReportWorkerGroupIds != null && newSettings.ReportWorkerGroupIds != null && !oldSettings.ReportWorkerGroupIds.SequenceEqual(newSettings.ReportWorkerGroupIds))
            {
                return true;
            }

            if (oldSettings.ReportWorkerIds == null && newSettings.ReportWorkerIds != null || newSettings.ReportWorkerIds == null && oldSettings.ReportWorkerIds != null)
            {
                return true;
            }

            if (oldSettings.ReportWorkerIds != null && newSettings.ReportWorkerIds != null && !oldSettings.ReportWorkerIds.SequenceEqual(newSettings.ReportWorkerIds))
            {
                return true;
            }

            if (oldSettings.ReportDownloadResultSplitType != newSettings.ReportDownloadResultSplitType)
            {
                return true;
            }

            if (oldSettings.IsServerSideCompressionRequired != newSettings.IsServerSideCompressionRequired)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Values for the placeholder: monthly on day 5 at 04:00, Yesterday interval, 120 s idle
        /// time, 1 user per request, suffix file names. The name appears only as the dropdown text,
        /// since the name box shows empty for Guid.Empty.
        /// </summary>
        internal static Job GetDefaultJobSettings(int definitionId, int favoriteReportId)
        {
            return new Job
            {
                Id = Guid.Empty,
                Name = "<create new job>",
                ReportOutputPath = "",
                ReportDefinitionId = definitionId,
                FavoriteReportId = favoriteReportId,
                ReportDownloadSchedule = new ReportDownloadScheduleMonthly
                {
                    StartTime = new TimeSpan(4,0,0),
                    DayOfMonth = 5
                },
                ReportInterval = new ReportInterval
                {
                    Type = ReportIntervalType.Yesterday,
                    CustomStartDay = null,
                    CustomEndDay = null,
                    PreviousDaysAmount = null
                },
                ReportMinimalTimeForIdleStatusInSec = 120,
                SheetName = "",
                ReportWorkerGroupIds = null,
                ReportWorkerIds = null,
                ReportDownloadResultSplitType = ReportDownloadResultSplitType.None,
                ReportFileName = "",
                UserLimitPerRequest = 1,
                ReportFileNameType = ReportFileNameType.Suffix
            };
        }

        /// <summary>
        /// Shows only the inputs for the chosen schedule. Ids follow the list built in
        /// SetDataSources.
        /// </summary>
        private void ddlSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = (ComboItem) ddlSchedule.SelectedItem;

            if (selectedItem.Id == 0)
            {
                lblSchedulePerMinute1.Visible = true;
                nudSchedulePerMinutesExecutionFrequency.Visible = true;
                lblSchedulePerMinute2.Visible = true;

                lblScheduleDaily.Visible = false;
                dpScheduleDaily.Visible = false;

                lblScheduleWeekly.Visible = false;
                flpScheduleWeek.Visible = false;
                dpScheduleWeekly.Visible = false;

                lblScheduleMonthly1.Visible = false;
                nudScheduleMonthly.Visible = false;
                lblScheduleMonthly2.Visible = false;
                dpScheduleMonthly.Visible = false;
            }
            else if (selectedItem.Id == 1)
            {
                lblScheduleDaily.Visible = true;
                dpScheduleDaily.Visible = true;

                lblSchedulePerMinute1.Visible = false;
                nudSchedulePerMinutesExecutionFrequency.Visible = false;
                lblSchedulePerMinute2.Visible = false;

                lblScheduleWeekly.Visible = false;
                flpScheduleWeek.Visible = false;
                dpScheduleWeekly.Visible = false;

                lblScheduleMonthly1.Visible = false;
                nudScheduleMonthly.Visible = false;
                lblScheduleMonthly2.Visible = false;
                dpScheduleMonthly.Visible = false;
            }
            else if (selectedItem.Id == 2)
            {
                lblScheduleWeekly.Visible = true;
                flpScheduleWeek.Visible = true;
                dpScheduleWeekly.Visible = true;

                lblSchedulePerMinute1.Visible = false;
                nudSchedulePerMinutesExecutionFrequency.Visible = false;
                lblSchedulePerMinute2.Visible = false;

                lblScheduleDaily.Visible = false;
                dpScheduleDaily.Visible = false;

                lblScheduleMonthly1.Visible = false;
                nudScheduleMonthly.Visible = false;
                lblScheduleMonthly2.Visible = false;
                dpScheduleMonthly.Visible = false;
            }
            else if (selectedItem.Id == 3)
            {
                lblScheduleMonthly1.Visible = true;
                nudScheduleMonthly.Visible = true;
                lblScheduleMonthly2.Visible = true;
                dpScheduleMonthly.Visible = true;

                lblSchedulePerMinute1.Visible = false;
                nudSchedulePerMinutesExecutionFrequency.Visible = false;
                lblSchedulePerMinute2.Visible = false;

                lblScheduleDaily.Visible = false;
                dpScheduleDaily.Visible = false;

                lblScheduleWeekly.Visible = false;
                flpScheduleWeek.Visible = false;
                dpScheduleWeekly.Visible = false;
            }
        }

        /// <summary>
        /// Reloads the job from Jobs in memory, not from the saved file.
        /// </summary>
        private void btnRevertChanges_Click(object sender, EventArgs e)
        {
            var selectedJob = (ComboItem2)ddlJobs.SelectedItem;
            LoadControlDataToUI(selectedJob.Id);
        }

        /// <summary>
        /// Waits up to 10 seconds on the UI thread for the service to reach Stopped; a timeout is
        /// reported below.
        /// </summary>
        private void btnStopService_Click(object sender, EventArgs e)
        {
            lblResult.Visible = false;
            var timeout = 10000; // 10 seconds

            try
            {
                using (var service = new System.ServiceProcess.ServiceController(Settings.ServiceName))
                {
                    var timeoutTimeSpan = TimeSpan.FromMilliseconds(timeout);

                    if (service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped 
                        && service.Status != System.ServiceProcess.ServiceControllerStatus.StopPending)
                    {
                        service.Stop();
                    }

                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeoutTimeSpan);
                }
            }
            catch (Exception se)
            {
                LogUtils
                    .Log(String.Empty, @"Failed to stop service, exception: " + se, LogUtils.LogLevel.Critical);

                lblResult.Text = "Failed to stop service";
                lblResult.ForeColor = Color.Red;
                lblResult.Visible = true;

                return;
            }

            lblResult.Text = "The service has been successfully stopped";
            lblResult.ForeColor = Color.Green;
            lblResult.Visible = true;
            btnStopService.Enabled = false;
        }

        private void cbSunday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void cbMonday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void cbTuesday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void cbWednesday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void cbThursday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void cbFriday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        private void tbFileName_TextChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();

            btnSave.Enabled = IsFormValid();
        }

        private void rbUseFixName_CheckedChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();

            btnSave.Enabled = IsFormValid();
        }

        private void cbSplitResultInDailyFiles_CheckedChanged(object sender, EventArgs e)
        {
            TrySetFileNameRelatedErrorMessages();

            btnSave.Enabled = IsFormValid();
        }

        private void cbSaturday_CheckedChanged(object sender, EventArgs e)
        {
            SetSaveBtnStateWeeklyCbChange();
        }

        /// <summary>
        /// The error icon sits on cbSaturday for the whole day group. It shows whenever no day is
        /// ticked, whatever the schedule, while IsFormValid enforces this only for Weekly.
        /// </summary>
        private void SetSaveBtnStateWeeklyCbChange()
        {
            if (!cbSunday.Checked && 
                !cbMonday.Checked && 
                !cbTuesday.Checked && 
                !cbWednesday.Checked && 
                !cbThursday.Checked && 
                !cbFriday.Checked && 
                !cbSaturday.Checked)
            {
                errorScheduleWeekly.SetError(cbSaturday, " ");
            }
            else
            {
                errorScheduleWeekly.Clear();
            }
            btnSave.Enabled = IsFormValid();
        }

        /// <summary>
        /// Mirrors the file name rules in IsFormValid. With daily split on, a fixed name is
        /// flagged. Otherwise, a fixed name with an empty file name is flagged.
        /// </summary>
        private void TrySetFileNameRelatedErrorMessages()
        {
            if (cbSplitResultInDailyFiles.Checked)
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
            else
            {
                errorSplitIntoDailyFiles.Clear();

                if (rbUseFixName.Checked && string.IsNullOrWhiteSpace(tbFileName.Text))
                {
                    errorFileName.SetError(tbFileName, " ");
                    errorUseFixName.SetError(rbUseFixName, " ");
                }
                else
                {
                    errorFileName.Clear();
                    errorUseFixName.Clear();
                }
            }
        }
        
        private void iconMaxAffectedUsers_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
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

        /// <summary>
        /// The icon is visible only for custom reports, so the id is looked up in AllDefinitions.
        /// </summary>
        private void iconReportDescription_Click(object sender, EventArgs e)
        {
            int selectedValue;
            if (ddlReports.SelectedValue != null)
            {
                if (!int.TryParse(ddlReports.SelectedValue.ToString(), out selectedValue))
                {
                    // Before ValueMember takes effect, SelectedValue is the ComboItem itself
                    // rather than its Id.
                    selectedValue = ((ComboItem) ddlReports.SelectedValue).Id;
                }

                MessageBox.Show(AllDefinitions[selectedValue].Description, "Report description");
            }
        }

        /// <summary>
        /// Binding in SetTargetTypeDropdown fires this before ValueMember is set, hence the
        /// ComboItem fallback. Interval and user inputs show only for custom reports.
        /// </summary>
        private void ddlTargetTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int targetType;
            if (!int.TryParse(ddlTargetTypes.SelectedValue.ToString(), out targetType))
            {
                targetType = ((ComboItem) ddlTargetTypes.SelectedValue).Id;
            }

            flpScheduleWrapper.Visible = true;

            if (targetType == (int)TargetType.CustomReport)
            {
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

            btnSave.Enabled = IsFormValid();
        }

        private void FillReportDropDownWithCustomReports()
        {
            // Ordered by name for display; the item ids stay the definition ids.
            var orderedDefinitions = AllDefinitions.OrderBy(item => item.Value.Name);
            srcReports.DataSource = orderedDefinitions.Select(definition => new ComboItem(definition.Value.Id, definition.Value.Name)).ToList();
            ddlReports.DataSource = srcReports.DataSource;
            ddlReports.DisplayMember = "Text";
            ddlReports.ValueMember = "Id";
        }

        private void FillReportDropDownWithFavoriteReports()
        {
            var orderedDefinitions = AllFavoriteReports.OrderBy(item => item.Value.ReportName);
            srcReports.DataSource = orderedDefinitions.Select(definition => new ComboItem(definition.Value.Id, definition.Value.ReportName)).ToList();
            ddlReports.DataSource = srcReports.DataSource;
            ddlReports.DisplayMember = "Text";
            ddlReports.ValueMember = "Id";
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.automaticsourceDefinitions = new System.Windows.Forms.BindingSource(this.components);
            this.errorReportDownloadOutputPath = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorSheetName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUserIds = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUserGroupIds = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorCustomTypeStartDay = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorCustomTypeEndDay = new System.Windows.Forms.ErrorProvider(this.components);
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblJobs = new System.Windows.Forms.Label();
            this.ddlJobs = new System.Windows.Forms.ComboBox();
            this.hr = new System.Windows.Forms.Label();
            this.lblJobName = new System.Windows.Forms.Label();
            this.tbJobName = new System.Windows.Forms.TextBox();
            this.lblDownloadPath = new System.Windows.Forms.Label();
            this.tbDownloadOutputPath = new System.Windows.Forms.TextBox();
            this.btnBrowseDownloadPath = new System.Windows.Forms.Button();
            this.cbSplitResultInDailyFiles = new System.Windows.Forms.CheckBox();
            this.cbIsServerSideCompressionRequired = new System.Windows.Forms.CheckBox();
            this.lblTargetTypes = new System.Windows.Forms.Label();
            this.ddlTargetTypes = new System.Windows.Forms.ComboBox();
            this.iconReportDescription = new System.Windows.Forms.Label();
            this.lblReport = new System.Windows.Forms.Label();
            this.ddlReports = new System.Windows.Forms.ComboBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.rbUseSuffix = new System.Windows.Forms.RadioButton();
            this.rbUseFixName = new System.Windows.Forms.RadioButton();
            this.lblSheetName = new System.Windows.Forms.Label();
            this.tbSheetName = new System.Windows.Forms.TextBox();
            this.flpCustomReportWrapper = new System.Windows.Forms.FlowLayoutPanel();
            this.ddlReportIntervalTypes = new System.Windows.Forms.ComboBox();
            this.nudPreviousDays = new System.Windows.Forms.NumericUpDown();
            this.dpCustomTypeStartDay = new System.Windows.Forms.DateTimePicker();
            this.dpCustomTypeEndDay = new System.Windows.Forms.DateTimePicker();
            this.tbUserIds = new System.Windows.Forms.TextBox();
            this.tbUserGroupIds = new System.Windows.Forms.TextBox();
            this.iconMaxAffectedUsers = new System.Windows.Forms.Label();
            this.nudMinimalTimeForIdleStatusInSec = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblPreviousDays = new System.Windows.Forms.Label();
            this.lblCustomTypeStartDay = new System.Windows.Forms.Label();
            this.lblCustomTypeEndDay = new System.Windows.Forms.Label();
            this.lblUserIds = new System.Windows.Forms.Label();
            this.lblUserGroupIds = new System.Windows.Forms.Label();
            this.lblMaxAffectedUsers = new System.Windows.Forms.Label();
            this.nudMaxAffectedUsers = new System.Windows.Forms.NumericUpDown();
            this.lblMinimalTimeForIdleStatusInSec = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.ddlSchedule = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSchedulePerMinute1 = new System.Windows.Forms.Label();
            this.nudSchedulePerMinutesExecutionFrequency = new System.Windows.Forms.NumericUpDown();
            this.lblSchedulePerMinute2 = new System.Windows.Forms.Label();
            this.lblScheduleDaily = new System.Windows.Forms.Label();
            this.dpScheduleDaily = new System.Windows.Forms.DateTimePicker();
            this.flpScheduleWeek = new System.Windows.Forms.FlowLayoutPanel();
            this.lblScheduleWeekly = new System.Windows.Forms.Label();
            this.cbSunday = new System.Windows.Forms.CheckBox();
            this.cbMonday = new System.Windows.Forms.CheckBox();
            this.cbTuesday = new System.Windows.Forms.CheckBox();
            this.cbWednesday = new System.Windows.Forms.CheckBox();
            this.cbThursday = new System.Windows.Forms.CheckBox();
            this.cbFriday = new System.Windows.Forms.CheckBox();
            this.cbSaturday = new System.Windows.Forms.CheckBox();
            this.dpScheduleWeekly = new System.Windows.Forms.DateTimePicker();
            this.lblScheduleMonthly1 = new System.Windows.Forms.Label();
            this.nudScheduleMonthly = new System.Windows.Forms.NumericUpDown();
            this.lblScheduleMonthly2 = new System.Windows.Forms.Label();
            this.dpScheduleMonthly = new System.Windows.Forms.DateTimePicker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnRestartService = new System.Windows.Forms.Button();
            this.btnStopService = new System.Windows.Forms.Button();
            this.btnRevertChanges = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.bsJobs = new System.Windows.Forms.BindingSource(this.components);
            this.errorJobName = new System.Windows.Forms.ErrorProvider(this.components);
            this.bsSchedule = new System.Windows.Forms.BindingSource(this.components);
            this.bsScheduleWeekly = new System.Windows.Forms.BindingSource(this.components);
            this.errorScheduleWeekly = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorFileName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorSplitIntoDailyFiles = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUseFixName = new System.Windows.Forms.ErrorProvider(this.components);
            this.srcTargetTypes = new System.Windows.Forms.BindingSource(this.components);
            this.srcReports = new System.Windows.Forms.BindingSource(this.components);
            this.flpScheduleWrapper = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.automaticsourceDefinitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorReportDownloadOutputPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSheetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserIds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserGroupIds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeStartDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeEndDay)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.flpCustomReportWrapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviousDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinimalTimeForIdleStatusInSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAffectedUsers)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSchedulePerMinutesExecutionFrequency)).BeginInit();
            this.flpScheduleWeek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudScheduleMonthly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorJobName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduleWeekly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorScheduleWeekly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSplitIntoDailyFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUseFixName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTargetTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcReports)).BeginInit();
            this.flpScheduleWrapper.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorReportDownloadOutputPath
            // 
            this.errorReportDownloadOutputPath.ContainerControl = this;
            // 
            // errorSheetName
            // 
            this.errorSheetName.ContainerControl = this;
            // 
            // errorUserIds
            // 
            this.errorUserIds.ContainerControl = this;
            // 
            // errorUserGroupIds
            // 
            this.errorUserGroupIds.ContainerControl = this;
            // 
            // errorCustomTypeStartDay
            // 
            this.errorCustomTypeStartDay.ContainerControl = this;
            // 
            // errorCustomTypeEndDay
            // 
            this.errorCustomTypeEndDay.ContainerControl = this;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.lblJobs);
            this.flowLayoutPanel3.Controls.Add(this.ddlJobs);
            this.flowLayoutPanel3.Controls.Add(this.hr);
            this.flowLayoutPanel3.Controls.Add(this.lblJobName);
            this.flowLayoutPanel3.Controls.Add(this.tbJobName);
            this.flowLayoutPanel3.Controls.Add(this.lblDownloadPath);
            this.flowLayoutPanel3.Controls.Add(this.tbDownloadOutputPath);
            this.flowLayoutPanel3.Controls.Add(this.btnBrowseDownloadPath);
            this.flowLayoutPanel3.Controls.Add(this.cbSplitResultInDailyFiles);
            this.flowLayoutPanel3.Controls.Add(this.cbIsServerSideCompressionRequired);
            this.flowLayoutPanel3.Controls.Add(this.lblTargetTypes);
            this.flowLayoutPanel3.Controls.Add(this.ddlTargetTypes);
            this.flowLayoutPanel3.Controls.Add(this.iconReportDescription);
            this.flowLayoutPanel3.Controls.Add(this.lblReport);
            this.flowLayoutPanel3.Controls.Add(this.ddlReports);
            this.flowLayoutPanel3.Controls.Add(this.lblFileName);
            this.flowLayoutPanel3.Controls.Add(this.tbFileName);
            this.flowLayoutPanel3.Controls.Add(this.rbUseSuffix);
            this.flowLayoutPanel3.Controls.Add(this.rbUseFixName);
            this.flowLayoutPanel3.Controls.Add(this.lblSheetName);
            this.flowLayoutPanel3.Controls.Add(this.tbSheetName);
            this.flowLayoutPanel3.Controls.Add(this.flpCustomReportWrapper);
            this.flowLayoutPanel3.Controls.Add(this.flpScheduleWrapper);
            this.flowLayoutPanel3.Controls.Add(this.progressBar1);
            this.flowLayoutPanel3.Controls.Add(this.lblResult);
            this.flowLayoutPanel3.Controls.Add(this.btnRestartService);
            this.flowLayoutPanel3.Controls.Add(this.btnStopService);
            this.flowLayoutPanel3.Controls.Add(this.btnRevertChanges);
            this.flowLayoutPanel3.Controls.Add(this.btnDelete);
            this.flowLayoutPanel3.Controls.Add(this.btnSave);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(478, 691);
            this.flowLayoutPanel3.TabIndex = 5;
            this.flowLayoutPanel3.VisibleChanged += new System.EventHandler(this.flowLayoutPanel3_VisibleChanged);
            // 
            // lblJobs
            // 
            this.lblJobs.Location = new System.Drawing.Point(3, 2);
            this.lblJobs.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblJobs.Name = "lblJobs";
            this.lblJobs.Size = new System.Drawing.Size(190, 23);
            this.lblJobs.TabIndex = 10;
            this.lblJobs.Text = "Jobs:";
            this.lblJobs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlJobs
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.ddlJobs, true);
            this.ddlJobs.FormattingEnabled = true;
            this.ddlJobs.Location = new System.Drawing.Point(199, 3);
            this.ddlJobs.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.ddlJobs.Name = "ddlJobs";
            this.ddlJobs.Size = new System.Drawing.Size(190, 21);
            this.ddlJobs.TabIndex = 15;
            this.ddlJobs.SelectedIndexChanged += new System.EventHandler(this.ddlJobs_SelectedIndexChanged);
            // 
            // hr
            // 
            this.hr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowLayoutPanel3.SetFlowBreak(this.hr, true);
            this.hr.Location = new System.Drawing.Point(0, 29);
            this.hr.Margin = new System.Windows.Forms.Padding(0);
            this.hr.Name = "hr";
            this.hr.Size = new System.Drawing.Size(538, 4);
            this.hr.TabIndex = 20;
            // 
            // lblJobName
            // 
            this.lblJobName.Location = new System.Drawing.Point(3, 33);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(190, 23);
            this.lblJobName.TabIndex = 25;
            this.lblJobName.Text = "Job name:";
            this.lblJobName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbJobName
            // 
            this.tbJobName.Location = new System.Drawing.Point(199, 35);
            this.tbJobName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbJobName.Name = "tbJobName";
            this.tbJobName.Size = new System.Drawing.Size(190, 20);
            this.tbJobName.TabIndex = 30;
            this.tbJobName.TextChanged += new System.EventHandler(this.tbJobName_TextChanged);
            // 
            // lblDownloadPath
            // 
            this.lblDownloadPath.Location = new System.Drawing.Point(3, 57);
            this.lblDownloadPath.Name = "lblDownloadPath";
            this.lblDownloadPath.Size = new System.Drawing.Size(190, 26);
            this.lblDownloadPath.TabIndex = 35;
            this.lblDownloadPath.Text = "Report download output path (avoid redirected drives):";
            this.lblDownloadPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDownloadOutputPath
            // 
            this.tbDownloadOutputPath.Location = new System.Drawing.Point(199, 59);
            this.tbDownloadOutputPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbDownloadOutputPath.Name = "tbDownloadOutputPath";
            this.tbDownloadOutputPath.Size = new System.Drawing.Size(190, 20);
            this.tbDownloadOutputPath.TabIndex = 40;
            this.tbDownloadOutputPath.TextChanged += new System.EventHandler(this.automatictbReportDownloadOutputPath_TextChanged_1);
            // 
            // btnBrowseDownloadPath
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.btnBrowseDownloadPath, true);
            this.btnBrowseDownloadPath.Location = new System.Drawing.Point(411, 57);
            this.btnBrowseDownloadPath.Margin = new System.Windows.Forms.Padding(19, 0, 3, 0);
            this.btnBrowseDownloadPath.Name = "btnBrowseDownloadPath";
            this.btnBrowseDownloadPath.Size = new System.Drawing.Size(57, 23);
            this.btnBrowseDownloadPath.TabIndex = 45;
            this.btnBrowseDownloadPath.Text = "Browse";
            this.btnBrowseDownloadPath.UseVisualStyleBackColor = true;
            this.btnBrowseDownloadPath.Click += new System.EventHandler(this.automaticbtnBrowseDownloadPath_Click);
            // 
            // cbSplitResultInDailyFiles
            // 
            this.cbSplitResultInDailyFiles.Location = new System.Drawing.Point(2, 85);
            this.cbSplitResultInDailyFiles.Margin = new System.Windows.Forms.Padding(2);
            this.cbSplitResultInDailyFiles.Name = "cbSplitResultInDailyFiles";
            this.cbSplitResultInDailyFiles.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbSplitResultInDailyFiles.Size = new System.Drawing.Size(210, 20);
            this.cbSplitResultInDailyFiles.TabIndex = 50;
            this.cbSplitResultInDailyFiles.Text = ":Split result into daily files";
            this.cbSplitResultInDailyFiles.UseVisualStyleBackColor = true;
            this.cbSplitResultInDailyFiles.CheckedChanged += new System.EventHandler(this.cbSplitResultInDailyFiles_CheckedChanged);
            // 
            // cbIsServerSideCompressionRequired
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.cbIsServerSideCompressionRequired, true);
            this.cbIsServerSideCompressionRequired.Location = new System.Drawing.Point(216, 85);
            this.cbIsServerSideCompressionRequired.Margin = new System.Windows.Forms.Padding(2);
            this.cbIsServerSideCompressionRequired.Name = "cbIsServerSideCompressionRequired";
            this.cbIsServerSideCompressionRequired.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbIsServerSideCompressionRequired.Size = new System.Drawing.Size(174, 20);
            this.cbIsServerSideCompressionRequired.TabIndex = 55;
            this.cbIsServerSideCompressionRequired.Text = ":Server side compression";
            this.cbIsServerSideCompressionRequired.UseVisualStyleBackColor = true;
            // 
            // lblTargetTypes
            // 
            this.lblTargetTypes.Location = new System.Drawing.Point(3, 108);
            this.lblTargetTypes.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTargetTypes.Name = "lblTargetTypes";
            this.lblTargetTypes.Size = new System.Drawing.Size(190, 23);
            this.lblTargetTypes.TabIndex = 60;
            this.lblTargetTypes.Text = "Target:";
            this.lblTargetTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlTargetTypes
            // 
            this.ddlTargetTypes.FormattingEnabled = true;
            this.ddlTargetTypes.Location = new System.Drawing.Point(199, 109);
            this.ddlTargetTypes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlTargetTypes.Name = "ddlTargetTypes";
            this.ddlTargetTypes.Size = new System.Drawing.Size(190, 21);
            this.ddlTargetTypes.TabIndex = 65;
            this.ddlTargetTypes.SelectedIndexChanged += new System.EventHandler(this.ddlTargetTypes_SelectedIndexChanged);
            // 
            // iconReportDescription
            // 
            this.iconReportDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowLayoutPanel3.SetFlowBreak(this.iconReportDescription, true);
            this.iconReportDescription.Image = global::CustomReportDownloaderTool.Properties.Resources.sign_info_icon1;
            this.iconReportDescription.Location = new System.Drawing.Point(395, 107);
            this.iconReportDescription.Name = "iconReportDescription";
            this.iconReportDescription.Size = new System.Drawing.Size(23, 23);
            this.iconReportDescription.TabIndex = 70;
            this.iconReportDescription.Visible = false;
            this.iconReportDescription.Click += new System.EventHandler(this.iconReportDescription_Click);
            // 
            // lblReport
            // 
            this.lblReport.Location = new System.Drawing.Point(3, 133);
            this.lblReport.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(190, 23);
            this.lblReport.TabIndex = 75;
            this.lblReport.Text = " Report:";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlReports
            // 
            this.ddlReports.FormattingEnabled = true;
            this.ddlReports.Location = new System.Drawing.Point(199, 134);
            this.ddlReports.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlReports.Name = "ddlReports";
            this.ddlReports.Size = new System.Drawing.Size(190, 21);
            this.ddlReports.TabIndex = 80;
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(3, 157);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(190, 23);
            this.lblFileName.TabIndex = 85;
            this.lblFileName.Text = "File name:";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFileName
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.tbFileName, true);
            this.tbFileName.Location = new System.Drawing.Point(199, 159);
            this.tbFileName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(190, 20);
            this.tbFileName.TabIndex = 90;
            this.tbFileName.TextChanged += new System.EventHandler(this.tbFileName_TextChanged);
            // 
            // rbUseSuffix
            // 
            this.rbUseSuffix.AutoSize = true;
            this.rbUseSuffix.Location = new System.Drawing.Point(200, 183);
            this.rbUseSuffix.Margin = new System.Windows.Forms.Padding(200, 2, 3, 2);
            this.rbUseSuffix.Name = "rbUseSuffix";
            this.rbUseSuffix.Size = new System.Drawing.Size(93, 17);
            this.rbUseSuffix.TabIndex = 95;
            this.rbUseSuffix.TabStop = true;
            this.rbUseSuffix.Text = "Use only suffix";
            this.rbUseSuffix.UseVisualStyleBackColor = true;
            // 
            // rbUseFixName
            // 
            this.rbUseFixName.AutoSize = true;
            this.flowLayoutPanel3.SetFlowBreak(this.rbUseFixName, true);
            this.rbUseFixName.Location = new System.Drawing.Point(299, 183);
            this.rbUseFixName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUseFixName.Name = "rbUseFixName";
            this.rbUseFixName.Size = new System.Drawing.Size(86, 17);
            this.rbUseFixName.TabIndex = 100;
            this.rbUseFixName.TabStop = true;
            this.rbUseFixName.Text = "Use fix name";
            this.rbUseFixName.UseVisualStyleBackColor = true;
            this.rbUseFixName.CheckedChanged += new System.EventHandler(this.rbUseFixName_CheckedChanged);
            // 
            // lblSheetName
            // 
            this.lblSheetName.Location = new System.Drawing.Point(3, 203);
            this.lblSheetName.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblSheetName.Name = "lblSheetName";
            this.lblSheetName.Size = new System.Drawing.Size(190, 23);
            this.lblSheetName.TabIndex = 105;
            this.lblSheetName.Text = "Sheet name:";
            this.lblSheetName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSheetName
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.tbSheetName, true);
            this.tbSheetName.Location = new System.Drawing.Point(199, 204);
            this.tbSheetName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSheetName.Name = "tbSheetName";
            this.tbSheetName.Size = new System.Drawing.Size(190, 20);
            this.tbSheetName.TabIndex = 110;
            this.tbSheetName.TextChanged += new System.EventHandler(this.automatictbSheetName_TextChanged_1);
            // 
            // flpCustomReportWrapper
            // 
            this.flpCustomReportWrapper.AutoSize = true;
            this.flpCustomReportWrapper.Controls.Add(this.lblInterval);
            this.flpCustomReportWrapper.Controls.Add(this.ddlReportIntervalTypes);
            this.flpCustomReportWrapper.Controls.Add(this.lblPreviousDays);
            this.flpCustomReportWrapper.Controls.Add(this.nudPreviousDays);
            this.flpCustomReportWrapper.Controls.Add(this.lblCustomTypeStartDay);
            this.flpCustomReportWrapper.Controls.Add(this.dpCustomTypeStartDay);
            this.flpCustomReportWrapper.Controls.Add(this.lblCustomTypeEndDay);
            this.flpCustomReportWrapper.Controls.Add(this.dpCustomTypeEndDay);
            this.flpCustomReportWrapper.Controls.Add(this.lblUserIds);
            this.flpCustomReportWrapper.Controls.Add(this.tbUserIds);
            this.flpCustomReportWrapper.Controls.Add(this.lblUserGroupIds);
            this.flpCustomReportWrapper.Controls.Add(this.tbUserGroupIds);
            this.flpCustomReportWrapper.Controls.Add(this.lblMaxAffectedUsers);
            this.flpCustomReportWrapper.Controls.Add(this.nudMaxAffectedUsers);
            this.flpCustomReportWrapper.Controls.Add(this.iconMaxAffectedUsers);
            this.flpCustomReportWrapper.Controls.Add(this.lblMinimalTimeForIdleStatusInSec);
            this.flpCustomReportWrapper.Controls.Add(this.nudMinimalTimeForIdleStatusInSec);
            this.flpCustomReportWrapper.Location = new System.Drawing.Point(0, 226);
            this.flpCustomReportWrapper.Margin = new System.Windows.Forms.Padding(0);
            this.flpCustomReportWrapper.Name = "flpCustomReportWrapper";
            this.flpCustomReportWrapper.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.flpCustomReportWrapper.Size = new System.Drawing.Size(442, 197);
            this.flpCustomReportWrapper.TabIndex = 115;
            // 
            // ddlReportIntervalTypes
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.ddlReportIntervalTypes, true);
            this.ddlReportIntervalTypes.FormattingEnabled = true;
            this.ddlReportIntervalTypes.Location = new System.Drawing.Point(199, 2);
            this.ddlReportIntervalTypes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlReportIntervalTypes.Name = "ddlReportIntervalTypes";
            this.ddlReportIntervalTypes.Size = new System.Drawing.Size(190, 21);
            this.ddlReportIntervalTypes.TabIndex = 125;
            // 
            // nudPreviousDays
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.nudPreviousDays, true);
            this.nudPreviousDays.Location = new System.Drawing.Point(199, 27);
            this.nudPreviousDays.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudPreviousDays.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPreviousDays.Name = "nudPreviousDays";
            this.nudPreviousDays.Size = new System.Drawing.Size(65, 20);
            this.nudPreviousDays.TabIndex = 135;
            // 
            // dpCustomTypeStartDay
            // 
            this.dpCustomTypeStartDay.CustomFormat = "";
            this.flpCustomReportWrapper.SetFlowBreak(this.dpCustomTypeStartDay, true);
            this.dpCustomTypeStartDay.Location = new System.Drawing.Point(199, 51);
            this.dpCustomTypeStartDay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dpCustomTypeStartDay.Name = "dpCustomTypeStartDay";
            this.dpCustomTypeStartDay.Size = new System.Drawing.Size(190, 20);
            this.dpCustomTypeStartDay.TabIndex = 145;
            this.dpCustomTypeStartDay.ValueChanged += new System.EventHandler(this.automaticdpCustomTypeStartDay_ValueChanged_1);
            // 
            // dpCustomTypeEndDay
            // 
            this.dpCustomTypeEndDay.CustomFormat = "";
            this.flpCustomReportWrapper.SetFlowBreak(this.dpCustomTypeEndDay, true);
            this.dpCustomTypeEndDay.Location = new System.Drawing.Point(199, 75);
            this.dpCustomTypeEndDay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dpCustomTypeEndDay.Name = "dpCustomTypeEndDay";
            this.dpCustomTypeEndDay.Size = new System.Drawing.Size(190, 20);
            this.dpCustomTypeEndDay.TabIndex = 155;
            this.dpCustomTypeEndDay.ValueChanged += new System.EventHandler(this.automaticdpCustomTypeEndDay_ValueChanged_1);
            // 
            // tbUserIds
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.tbUserIds, true);
            this.tbUserIds.Location = new System.Drawing.Point(199, 99);
            this.tbUserIds.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserIds.Name = "tbUserIds";
            this.tbUserIds.Size = new System.Drawing.Size(190, 20);
            this.tbUserIds.TabIndex = 165;
            this.tbUserIds.TextChanged += new System.EventHandler(this.automatictbUserIds_TextChanged_1);
            // 
            // tbUserGroupIds
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.tbUserGroupIds, true);
            this.tbUserGroupIds.Location = new System.Drawing.Point(199, 123);
            this.tbUserGroupIds.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserGroupIds.Name = "tbUserGroupIds";
            this.tbUserGroupIds.Size = new System.Drawing.Size(190, 20);
            this.tbUserGroupIds.TabIndex = 175;
            this.tbUserGroupIds.TextChanged += new System.EventHandler(this.automatictbUserGroupIds_TextChanged_1);
            // 
            // iconMaxAffectedUsers
            // 
            this.iconMaxAffectedUsers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flpCustomReportWrapper.SetFlowBreak(this.iconMaxAffectedUsers, true);
            this.iconMaxAffectedUsers.Image = global::CustomReportDownloaderTool.Properties.Resources.sign_info_icon1;
            this.iconMaxAffectedUsers.Location = new System.Drawing.Point(270, 145);
            this.iconMaxAffectedUsers.Name = "iconMaxAffectedUsers";
            this.iconMaxAffectedUsers.Size = new System.Drawing.Size(23, 23);
            this.iconMaxAffectedUsers.TabIndex = 190;
            this.iconMaxAffectedUsers.Click += new System.EventHandler(this.iconMaxAffectedUsers_Click);
            // 
            // nudMinimalTimeForIdleStatusInSec
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.nudMinimalTimeForIdleStatusInSec, true);
            this.nudMinimalTimeForIdleStatusInSec.Location = new System.Drawing.Point(199, 172);
            this.nudMinimalTimeForIdleStatusInSec.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.nudMinimalTimeForIdleStatusInSec.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMinimalTimeForIdleStatusInSec.Name = "nudMinimalTimeForIdleStatusInSec";
            this.nudMinimalTimeForIdleStatusInSec.Size = new System.Drawing.Size(65, 20);
            this.nudMinimalTimeForIdleStatusInSec.TabIndex = 200;
            this.nudMinimalTimeForIdleStatusInSec.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(3, 0);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(190, 23);
            this.lblInterval.TabIndex = 120;
            this.lblInterval.Text = "Report interval:";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPreviousDays
            // 
            this.lblPreviousDays.Location = new System.Drawing.Point(3, 30);
            this.lblPreviousDays.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblPreviousDays.Name = "lblPreviousDays";
            this.lblPreviousDays.Size = new System.Drawing.Size(190, 13);
            this.lblPreviousDays.TabIndex = 130;
            this.lblPreviousDays.Text = "Days:";
            this.lblPreviousDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustomTypeStartDay
            // 
            this.lblCustomTypeStartDay.Location = new System.Drawing.Point(3, 54);
            this.lblCustomTypeStartDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustomTypeStartDay.Name = "lblCustomTypeStartDay";
            this.lblCustomTypeStartDay.Size = new System.Drawing.Size(190, 13);
            this.lblCustomTypeStartDay.TabIndex = 140;
            this.lblCustomTypeStartDay.Text = "StartDay:";
            this.lblCustomTypeStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustomTypeEndDay
            // 
            this.lblCustomTypeEndDay.Location = new System.Drawing.Point(3, 78);
            this.lblCustomTypeEndDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustomTypeEndDay.Name = "lblCustomTypeEndDay";
            this.lblCustomTypeEndDay.Size = new System.Drawing.Size(190, 13);
            this.lblCustomTypeEndDay.TabIndex = 150;
            this.lblCustomTypeEndDay.Text = "EndDay:";
            this.lblCustomTypeEndDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserIds
            // 
            this.lblUserIds.Location = new System.Drawing.Point(3, 97);
            this.lblUserIds.Name = "lblUserIds";
            this.lblUserIds.Size = new System.Drawing.Size(190, 20);
            this.lblUserIds.TabIndex = 160;
            this.lblUserIds.Text = "User Ids (separated by comma):";
            this.lblUserIds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserGroupIds
            // 
            this.lblUserGroupIds.Location = new System.Drawing.Point(3, 121);
            this.lblUserGroupIds.Name = "lblUserGroupIds";
            this.lblUserGroupIds.Size = new System.Drawing.Size(190, 23);
            this.lblUserGroupIds.TabIndex = 170;
            this.lblUserGroupIds.Text = "Usergroup Ids (separated by comma):";
            this.lblUserGroupIds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxAffectedUsers
            // 
            this.lblMaxAffectedUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxAffectedUsers.Location = new System.Drawing.Point(3, 145);
            this.lblMaxAffectedUsers.Name = "lblMaxAffectedUsers";
            this.lblMaxAffectedUsers.Size = new System.Drawing.Size(190, 23);
            this.lblMaxAffectedUsers.TabIndex = 180;
            this.lblMaxAffectedUsers.Text = "Max affected users per request:";
            this.lblMaxAffectedUsers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudMaxAffectedUsers
            // 
            this.nudMaxAffectedUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxAffectedUsers.Location = new System.Drawing.Point(199, 147);
            this.nudMaxAffectedUsers.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMaxAffectedUsers.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMaxAffectedUsers.Name = "nudMaxAffectedUsers";
            this.nudMaxAffectedUsers.Size = new System.Drawing.Size(65, 20);
            this.nudMaxAffectedUsers.TabIndex = 185;
            this.nudMaxAffectedUsers.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblMinimalTimeForIdleStatusInSec
            // 
            this.lblMinimalTimeForIdleStatusInSec.Location = new System.Drawing.Point(3, 169);
            this.lblMinimalTimeForIdleStatusInSec.Name = "lblMinimalTimeForIdleStatusInSec";
            this.lblMinimalTimeForIdleStatusInSec.Size = new System.Drawing.Size(190, 23);
            this.lblMinimalTimeForIdleStatusInSec.TabIndex = 195;
            this.lblMinimalTimeForIdleStatusInSec.Text = "Minimal time for idle status (sec):";
            this.lblMinimalTimeForIdleStatusInSec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSchedule
            // 
            this.lblSchedule.Location = new System.Drawing.Point(3, 6);
            this.lblSchedule.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(190, 13);
            this.lblSchedule.TabIndex = 210;
            this.lblSchedule.Text = "Download schedule:";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlSchedule
            // 
            this.flpScheduleWrapper.SetFlowBreak(this.ddlSchedule, true);
            this.ddlSchedule.FormattingEnabled = true;
            this.ddlSchedule.Location = new System.Drawing.Point(199, 2);
            this.ddlSchedule.Margin = new System.Windows.Forms.Padding(3, 2, 8, 2);
            this.ddlSchedule.Name = "ddlSchedule";
            this.ddlSchedule.Size = new System.Drawing.Size(88, 21);
            this.ddlSchedule.TabIndex = 215;
            this.ddlSchedule.SelectedIndexChanged += new System.EventHandler(this.ddlSchedule_SelectedIndexChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblSchedulePerMinute1);
            this.flowLayoutPanel1.Controls.Add(this.nudSchedulePerMinutesExecutionFrequency);
            this.flowLayoutPanel1.Controls.Add(this.lblSchedulePerMinute2);
            this.flowLayoutPanel1.Controls.Add(this.lblScheduleDaily);
            this.flowLayoutPanel1.Controls.Add(this.dpScheduleDaily);
            this.flowLayoutPanel1.Controls.Add(this.flpScheduleWeek);
            this.flowLayoutPanel1.Controls.Add(this.lblScheduleMonthly1);
            this.flowLayoutPanel1.Controls.Add(this.nudScheduleMonthly);
            this.flowLayoutPanel1.Controls.Add(this.lblScheduleMonthly2);
            this.flowLayoutPanel1.Controls.Add(this.dpScheduleMonthly);
            this.flpScheduleWrapper.SetFlowBreak(this.flowLayoutPanel1, true);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(82, 25);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(82, 0, 2, 2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(390, 105);
            this.flowLayoutPanel1.TabIndex = 220;
            // 
            // lblSchedulePerMinute1
            // 
            this.lblSchedulePerMinute1.Location = new System.Drawing.Point(3, 4);
            this.lblSchedulePerMinute1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblSchedulePerMinute1.Name = "lblSchedulePerMinute1";
            this.lblSchedulePerMinute1.Size = new System.Drawing.Size(107, 13);
            this.lblSchedulePerMinute1.TabIndex = 225;
            this.lblSchedulePerMinute1.Text = "at every";
            this.lblSchedulePerMinute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSchedulePerMinute1.Visible = false;
            // 
            // nudSchedulePerMinutesExecutionFrequency
            // 
            this.nudSchedulePerMinutesExecutionFrequency.Location = new System.Drawing.Point(116, 2);
            this.nudSchedulePerMinutesExecutionFrequency.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.nudSchedulePerMinutesExecutionFrequency.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudSchedulePerMinutesExecutionFrequency.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSchedulePerMinutesExecutionFrequency.Name = "nudSchedulePerMinutesExecutionFrequency";
            this.nudSchedulePerMinutesExecutionFrequency.Size = new System.Drawing.Size(50, 20);
            this.nudSchedulePerMinutesExecutionFrequency.TabIndex = 230;
            this.nudSchedulePerMinutesExecutionFrequency.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudSchedulePerMinutesExecutionFrequency.Visible = false;
            // 
            // lblSchedulePerMinute2
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.lblSchedulePerMinute2, true);
            this.lblSchedulePerMinute2.Location = new System.Drawing.Point(169, 4);
            this.lblSchedulePerMinute2.Margin = new System.Windows.Forms.Padding(3, 4, 0, 0);
            this.lblSchedulePerMinute2.Name = "lblSchedulePerMinute2";
            this.lblSchedulePerMinute2.Size = new System.Drawing.Size(51, 13);
            this.lblSchedulePerMinute2.TabIndex = 235;
            this.lblSchedulePerMinute2.Text = "minute(s)";
            this.lblSchedulePerMinute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSchedulePerMinute2.Visible = false;
            // 
            // lblScheduleDaily
            // 
            this.lblScheduleDaily.Location = new System.Drawing.Point(3, 28);
            this.lblScheduleDaily.Margin = new System.Windows.Forms.Padding(3, 4, 3, 2);
            this.lblScheduleDaily.Name = "lblScheduleDaily";
            this.lblScheduleDaily.Size = new System.Drawing.Size(107, 13);
            this.lblScheduleDaily.TabIndex = 240;
            this.lblScheduleDaily.Text = "at:";
            this.lblScheduleDaily.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblScheduleDaily.Visible = false;
            // 
            // dpScheduleDaily
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.dpScheduleDaily, true);
            this.dpScheduleDaily.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dpScheduleDaily.Location = new System.Drawing.Point(116, 26);
            this.dpScheduleDaily.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dpScheduleDaily.Name = "dpScheduleDaily";
            this.dpScheduleDaily.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dpScheduleDaily.ShowUpDown = true;
            this.dpScheduleDaily.Size = new System.Drawing.Size(74, 20);
            this.dpScheduleDaily.TabIndex = 245;
            this.dpScheduleDaily.Visible = false;
            // 
            // flpScheduleWeek
            // 
            this.flpScheduleWeek.Controls.Add(this.lblScheduleWeekly);
            this.flpScheduleWeek.Controls.Add(this.cbSunday);
            this.flpScheduleWeek.Controls.Add(this.cbMonday);
            this.flpScheduleWeek.Controls.Add(this.cbTuesday);
            this.flpScheduleWeek.Controls.Add(this.cbWednesday);
            this.flpScheduleWeek.Controls.Add(this.cbThursday);
            this.flpScheduleWeek.Controls.Add(this.cbFriday);
            this.flpScheduleWeek.Controls.Add(this.cbSaturday);
            this.flpScheduleWeek.Controls.Add(this.dpScheduleWeekly);
            this.flpScheduleWeek.Location = new System.Drawing.Point(0, 48);
            this.flpScheduleWeek.Margin = new System.Windows.Forms.Padding(0);
            this.flpScheduleWeek.Name = "flpScheduleWeek";
            this.flpScheduleWeek.Size = new System.Drawing.Size(390, 32);
            this.flpScheduleWeek.TabIndex = 250;
            this.flpScheduleWeek.Visible = false;
            // 
            // lblScheduleWeekly
            // 
            this.lblScheduleWeekly.Location = new System.Drawing.Point(3, 4);
            this.lblScheduleWeekly.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblScheduleWeekly.Name = "lblScheduleWeekly";
            this.lblScheduleWeekly.Size = new System.Drawing.Size(107, 13);
            this.lblScheduleWeekly.TabIndex = 255;
            this.lblScheduleWeekly.Text = "at:";
            this.lblScheduleWeekly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSunday
            // 
            this.cbSunday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbSunday.Location = new System.Drawing.Point(113, 2);
            this.cbSunday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.Size = new System.Drawing.Size(22, 32);
            this.cbSunday.TabIndex = 260;
            this.cbSunday.Text = "Su";
            this.cbSunday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSunday.UseVisualStyleBackColor = true;
            this.cbSunday.CheckedChanged += new System.EventHandler(this.cbSunday_CheckedChanged);
            // 
            // cbMonday
            // 
            this.cbMonday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbMonday.Location = new System.Drawing.Point(135, 2);
            this.cbMonday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.Size = new System.Drawing.Size(27, 32);
            this.cbMonday.TabIndex = 265;
            this.cbMonday.Text = "Mo";
            this.cbMonday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbMonday.UseVisualStyleBackColor = true;
            this.cbMonday.CheckedChanged += new System.EventHandler(this.cbMonday_CheckedChanged);
            // 
            // cbTuesday
            // 
            this.cbTuesday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbTuesday.Location = new System.Drawing.Point(162, 2);
            this.cbTuesday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.Size = new System.Drawing.Size(27, 32);
            this.cbTuesday.TabIndex = 270;
            this.cbTuesday.Text = "Tu";
            this.cbTuesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbTuesday.UseVisualStyleBackColor = true;
            this.cbTuesday.CheckedChanged += new System.EventHandler(this.cbTuesday_CheckedChanged);
            // 
            // cbWednesday
            // 
            this.cbWednesday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbWednesday.Location = new System.Drawing.Point(189, 2);
            this.cbWednesday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.Size = new System.Drawing.Size(28, 32);
            this.cbWednesday.TabIndex = 275;
            this.cbWednesday.Text = "We";
            this.cbWednesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbWednesday.UseVisualStyleBackColor = true;
            this.cbWednesday.CheckedChanged += new System.EventHandler(this.cbWednesday_CheckedChanged);
            // 
            // cbThursday
            // 
            this.cbThursday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbThursday.Location = new System.Drawing.Point(217, 2);
            this.cbThursday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.Size = new System.Drawing.Size(27, 32);
            this.cbThursday.TabIndex = 280;
            this.cbThursday.Text = "Th";
            this.cbThursday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbThursday.UseVisualStyleBackColor = true;
            this.cbThursday.CheckedChanged += new System.EventHandler(this.cbThursday_CheckedChanged);
            // 
            // cbFriday
            // 
            this.cbFriday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbFriday.Location = new System.Drawing.Point(244, 2);
            this.cbFriday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.Size = new System.Drawing.Size(27, 32);
            this.cbFriday.TabIndex = 285;
            this.cbFriday.Text = "Fr";
            this.cbFriday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbFriday.UseVisualStyleBackColor = true;
            this.cbFriday.CheckedChanged += new System.EventHandler(this.cbFriday_CheckedChanged);
            // 
            // cbSaturday
            // 
            this.cbSaturday.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbSaturday.Location = new System.Drawing.Point(271, 2);
            this.cbSaturday.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.Size = new System.Drawing.Size(22, 32);
            this.cbSaturday.TabIndex = 290;
            this.cbSaturday.Text = "Sa";
            this.cbSaturday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbSaturday.UseVisualStyleBackColor = true;
            this.cbSaturday.CheckedChanged += new System.EventHandler(this.cbSaturday_CheckedChanged);
            // 
            // dpScheduleWeekly
            // 
            this.flpScheduleWeek.SetFlowBreak(this.dpScheduleWeekly, true);
            this.dpScheduleWeekly.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dpScheduleWeekly.Location = new System.Drawing.Point(315, 2);
            this.dpScheduleWeekly.Margin = new System.Windows.Forms.Padding(22, 2, 3, 3);
            this.dpScheduleWeekly.Name = "dpScheduleWeekly";
            this.dpScheduleWeekly.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dpScheduleWeekly.ShowUpDown = true;
            this.dpScheduleWeekly.Size = new System.Drawing.Size(68, 20);
            this.dpScheduleWeekly.TabIndex = 295;
            // 
            // lblScheduleMonthly1
            // 
            this.lblScheduleMonthly1.Location = new System.Drawing.Point(3, 84);
            this.lblScheduleMonthly1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.lblScheduleMonthly1.Name = "lblScheduleMonthly1";
            this.lblScheduleMonthly1.Size = new System.Drawing.Size(107, 13);
            this.lblScheduleMonthly1.TabIndex = 300;
            this.lblScheduleMonthly1.Text = "at every";
            this.lblScheduleMonthly1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblScheduleMonthly1.Visible = false;
            // 
            // nudScheduleMonthly
            // 
            this.nudScheduleMonthly.Location = new System.Drawing.Point(116, 82);
            this.nudScheduleMonthly.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.nudScheduleMonthly.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudScheduleMonthly.Name = "nudScheduleMonthly";
            this.nudScheduleMonthly.Size = new System.Drawing.Size(50, 20);
            this.nudScheduleMonthly.TabIndex = 305;
            this.nudScheduleMonthly.Visible = false;
            // 
            // lblScheduleMonthly2
            // 
            this.lblScheduleMonthly2.Location = new System.Drawing.Point(166, 84);
            this.lblScheduleMonthly2.Margin = new System.Windows.Forms.Padding(0, 4, 3, 0);
            this.lblScheduleMonthly2.Name = "lblScheduleMonthly2";
            this.lblScheduleMonthly2.Size = new System.Drawing.Size(94, 13);
            this.lblScheduleMonthly2.TabIndex = 310;
            this.lblScheduleMonthly2.Text = "th day of month at";
            this.lblScheduleMonthly2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblScheduleMonthly2.Visible = false;
            // 
            // dpScheduleMonthly
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.dpScheduleMonthly, true);
            this.dpScheduleMonthly.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dpScheduleMonthly.Location = new System.Drawing.Point(266, 82);
            this.dpScheduleMonthly.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.dpScheduleMonthly.Name = "dpScheduleMonthly";
            this.dpScheduleMonthly.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dpScheduleMonthly.ShowUpDown = true;
            this.dpScheduleMonthly.Size = new System.Drawing.Size(74, 20);
            this.dpScheduleMonthly.TabIndex = 315;
            this.dpScheduleMonthly.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 558);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(475, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 320;
            this.progressBar1.Visible = false;
            // 
            // lblResult
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.lblResult, true);
            this.lblResult.Location = new System.Drawing.Point(2, 586);
            this.lblResult.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(476, 27);
            this.lblResult.TabIndex = 325;
            this.lblResult.Text = "Result";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnRestartService
            // 
            this.btnRestartService.Location = new System.Drawing.Point(4, 617);
            this.btnRestartService.Margin = new System.Windows.Forms.Padding(4, 4, 3, 0);
            this.btnRestartService.Name = "btnRestartService";
            this.btnRestartService.Size = new System.Drawing.Size(86, 23);
            this.btnRestartService.TabIndex = 330;
            this.btnRestartService.Text = "Restart service";
            this.btnRestartService.UseVisualStyleBackColor = true;
            this.btnRestartService.Click += new System.EventHandler(this.btnRestartService_Click);
            // 
            // btnStopService
            // 
            this.btnStopService.Location = new System.Drawing.Point(95, 617);
            this.btnStopService.Margin = new System.Windows.Forms.Padding(2, 4, 3, 0);
            this.btnStopService.Name = "btnStopService";
            this.btnStopService.Size = new System.Drawing.Size(86, 23);
            this.btnStopService.TabIndex = 335;
            this.btnStopService.Text = "Stop service";
            this.btnStopService.UseVisualStyleBackColor = true;
            this.btnStopService.Click += new System.EventHandler(this.btnStopService_Click);
            // 
            // btnRevertChanges
            // 
            this.btnRevertChanges.Location = new System.Drawing.Point(193, 617);
            this.btnRevertChanges.Margin = new System.Windows.Forms.Padding(9, 4, 3, 0);
            this.btnRevertChanges.Name = "btnRevertChanges";
            this.btnRevertChanges.Size = new System.Drawing.Size(86, 23);
            this.btnRevertChanges.TabIndex = 340;
            this.btnRevertChanges.Text = "Reset changes";
            this.btnRevertChanges.UseVisualStyleBackColor = true;
            this.btnRevertChanges.Click += new System.EventHandler(this.btnRevertChanges_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(291, 617);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(9, 4, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(86, 23);
            this.btnDelete.TabIndex = 345;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(382, 617);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2, 4, 3, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 23);
            this.btnSave.TabIndex = 350;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // errorJobName
            // 
            this.errorJobName.ContainerControl = this;
            // 
            // errorScheduleWeekly
            // 
            this.errorScheduleWeekly.ContainerControl = this;
            // 
            // errorFileName
            // 
            this.errorFileName.ContainerControl = this;
            // 
            // errorSplitIntoDailyFiles
            // 
            this.errorSplitIntoDailyFiles.ContainerControl = this;
            // 
            // errorUseFixName
            // 
            this.errorUseFixName.ContainerControl = this;
            // 
            // flpScheduleWrapper
            // 
            this.flpScheduleWrapper.AutoSize = true;
            this.flpScheduleWrapper.Controls.Add(this.lblSchedule);
            this.flpScheduleWrapper.Controls.Add(this.ddlSchedule);
            this.flpScheduleWrapper.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel3.SetFlowBreak(this.flpScheduleWrapper, true);
            this.flpScheduleWrapper.Location = new System.Drawing.Point(0, 423);
            this.flpScheduleWrapper.Margin = new System.Windows.Forms.Padding(0);
            this.flpScheduleWrapper.Name = "flpScheduleWrapper";
            this.flpScheduleWrapper.Size = new System.Drawing.Size(474, 132);
            this.flpScheduleWrapper.TabIndex = 205;
            // 
            // AutomaticReportDownloadConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel3);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "AutomaticReportDownloadConfigurator";
            this.Size = new System.Drawing.Size(478, 693);
            ((System.ComponentModel.ISupportInitialize)(this.automaticsourceDefinitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorReportDownloadOutputPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSheetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserIds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserGroupIds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeStartDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeEndDay)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flpCustomReportWrapper.ResumeLayout(false);
            this.flpCustomReportWrapper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviousDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinimalTimeForIdleStatusInSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAffectedUsers)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudSchedulePerMinutesExecutionFrequency)).EndInit();
            this.flpScheduleWeek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudScheduleMonthly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorJobName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsScheduleWeekly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorScheduleWeekly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSplitIntoDailyFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUseFixName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTargetTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcReports)).EndInit();
            this.flpScheduleWrapper.ResumeLayout(false);
            this.flpScheduleWrapper.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource automaticsourceDefinitions;
        private System.Windows.Forms.ErrorProvider errorReportDownloadOutputPath;
        private System.Windows.Forms.ErrorProvider errorSheetName;
        private System.Windows.Forms.ErrorProvider errorUserIds;
        private ErrorProvider errorUserGroupIds;
        private ErrorProvider errorCustomTypeStartDay;
        private ErrorProvider errorCustomTypeEndDay;
        private FlowLayoutPanel flowLayoutPanel3;
        private Label lblJobs;
        private ComboBox ddlJobs;
        private Label lblDownloadPath;
        private TextBox tbDownloadOutputPath;
        private Button btnBrowseDownloadPath;
        private Label lblFileName;
        private TextBox tbFileName;
        private Label lblSheetName;
        private TextBox tbSheetName;
        private Label lblInterval;
        private ComboBox ddlReportIntervalTypes;
        private Label lblPreviousDays;
        private NumericUpDown nudPreviousDays;
        private Label lblCustomTypeStartDay;
        private DateTimePicker dpCustomTypeStartDay;
        private Label lblCustomTypeEndDay;
        private DateTimePicker dpCustomTypeEndDay;
        private Label lblUserIds;
        private TextBox tbUserIds;
        private Label lblUserGroupIds;
        private TextBox tbUserGroupIds;
        private Label lblMinimalTimeForIdleStatusInSec;
        private NumericUpDown nudMinimalTimeForIdleStatusInSec;
        private BindingSource bsJobs;
        private Label hr;
        private Label lblJobName;
        private TextBox tbJobName;
        private ErrorProvider errorJobName;
        private Label lblSchedule;
        private ComboBox ddlSchedule;
        private BindingSource bsSchedule;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox cbSplitResultInDailyFiles;
        private NumericUpDown nudSchedulePerMinutesExecutionFrequency;
        private DateTimePicker dpScheduleWeekly;
        private Label lblSchedulePerMinute1;
        private Label lblSchedulePerMinute2;
        private Label lblScheduleDaily;
        private DateTimePicker dpScheduleDaily;
        private Label lblScheduleWeekly;
        private Label lblScheduleMonthly1;
        private NumericUpDown nudScheduleMonthly;
        private Label lblScheduleMonthly2;
        private DateTimePicker dpScheduleMonthly;
        private BindingSource bsScheduleWeekly;
        private Label lblResult;
        private Button btnRestartService;
        private Button btnRevertChanges;
        private Button btnDelete;
        private Button btnSave;
        private Button btnStopService;
        private FlowLayoutPanel flpScheduleWeek;
        private CheckBox cbSunday;
        private CheckBox cbMonday;
        private CheckBox cbTuesday;
        private CheckBox cbWednesday;
        private CheckBox cbThursday;
        private CheckBox cbFriday;
        private CheckBox cbSaturday;
        private ErrorProvider errorScheduleWeekly;
        private RadioButton rbUseSuffix;
        private RadioButton rbUseFixName;
        private ErrorProvider errorFileName;
        private ErrorProvider errorSplitIntoDailyFiles;
        private ErrorProvider errorUseFixName;
        private CheckBox cbIsServerSideCompressionRequired;
        private Label lblMaxAffectedUsers;
        private NumericUpDown nudMaxAffectedUsers;
        private Label iconMaxAffectedUsers;
        private ProgressBar progressBar1;
        private Label lblTargetTypes;
        private ComboBox ddlTargetTypes;
        private Label lblReport;
        private ComboBox ddlReports;
        private Label iconReportDescription;
        private BindingSource srcTargetTypes;
        private BindingSource srcReports;
        private FlowLayoutPanel flpCustomReportWrapper;
        private FlowLayoutPanel flpScheduleWrapper;

        #endregion
    }
}
