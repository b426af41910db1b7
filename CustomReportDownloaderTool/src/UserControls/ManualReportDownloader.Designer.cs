namespace CustomReportDownloaderTool.UserControls
{
    partial class ManualReportDownloader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDownloadPath = new System.Windows.Forms.Label();
            this.tbReportDownloadOutputPath = new System.Windows.Forms.TextBox();
            this.btnBrowseDownloadPath = new System.Windows.Forms.Button();
            this.lblSheetName = new System.Windows.Forms.Label();
            this.tbSheetName = new System.Windows.Forms.TextBox();
            this.lblReportInterval = new System.Windows.Forms.Label();
            this.ddlReportIntervalTypes = new System.Windows.Forms.ComboBox();
            this.lblPreviousDays = new System.Windows.Forms.Label();
            this.nudPreviousDays = new System.Windows.Forms.NumericUpDown();
            this.lblCustomTypeStartDay = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbSplitResultInDailyFiles = new System.Windows.Forms.CheckBox();
            this.cbIsServerSideCompressionRequired = new System.Windows.Forms.CheckBox();
            this.lblTargetTypes = new System.Windows.Forms.Label();
            this.ddlTargetTypes = new System.Windows.Forms.ComboBox();
            this.lblReport = new System.Windows.Forms.Label();
            this.ddlReports = new System.Windows.Forms.ComboBox();
            this.iconReportDescription = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.rbUseSuffix = new System.Windows.Forms.RadioButton();
            this.rbUseFixName = new System.Windows.Forms.RadioButton();
            this.flpCustomReportWrapper = new System.Windows.Forms.FlowLayoutPanel();
            this.dpCustomTypeStartDay = new System.Windows.Forms.DateTimePicker();
            this.lblCustomTypeEndDay = new System.Windows.Forms.Label();
            this.dpCustomTypeEndDay = new System.Windows.Forms.DateTimePicker();
            this.lblUserIds = new System.Windows.Forms.Label();
            this.tbUserIds = new System.Windows.Forms.TextBox();
            this.lblUserGroupIds = new System.Windows.Forms.Label();
            this.tbUserGroupIds = new System.Windows.Forms.TextBox();
            this.lblMaxAffectedUsers = new System.Windows.Forms.Label();
            this.nudMaxAffectedUsers = new System.Windows.Forms.NumericUpDown();
            this.iconMaxAffectedUsers = new System.Windows.Forms.Label();
            this.lblMinimalTimeForIdleStatusInSec = new System.Windows.Forms.Label();
            this.nudMinimalTimeForIdleStatusInSec = new System.Windows.Forms.NumericUpDown();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnDownloadReport = new System.Windows.Forms.Button();
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.errorReportDownloadOutputPath = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorSheetName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUserIds = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUserGroupIds = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorCustomTypeEndDay = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorCustomTypeStartDay = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorSplitIntoDailyFiles = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorFileName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorUseFixName = new System.Windows.Forms.ErrorProvider(this.components);
            this.srcTargetTypes = new System.Windows.Forms.BindingSource(this.components);
            this.srcReports = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviousDays)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flpCustomReportWrapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAffectedUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinimalTimeForIdleStatusInSec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorReportDownloadOutputPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSheetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserIds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserGroupIds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeEndDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeStartDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSplitIntoDailyFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUseFixName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTargetTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcReports)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDownloadPath
            // 
            this.lblDownloadPath.Location = new System.Drawing.Point(3, 0);
            this.lblDownloadPath.Name = "lblDownloadPath";
            this.lblDownloadPath.Size = new System.Drawing.Size(190, 32);
            this.lblDownloadPath.TabIndex = 5;
            this.lblDownloadPath.Text = "Report download output path (avoid redirected drives):";
            this.lblDownloadPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbReportDownloadOutputPath
            // 
            this.tbReportDownloadOutputPath.Location = new System.Drawing.Point(199, 2);
            this.tbReportDownloadOutputPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbReportDownloadOutputPath.Name = "tbReportDownloadOutputPath";
            this.tbReportDownloadOutputPath.Size = new System.Drawing.Size(190, 20);
            this.tbReportDownloadOutputPath.TabIndex = 10;
            this.tbReportDownloadOutputPath.TextChanged += new System.EventHandler(this.manualtbReportDownloadOutputPath_TextChanged_1);
            // 
            // btnBrowseDownloadPath
            // 
            this.btnBrowseDownloadPath.Location = new System.Drawing.Point(409, 1);
            this.btnBrowseDownloadPath.Margin = new System.Windows.Forms.Padding(17, 1, 3, 0);
            this.btnBrowseDownloadPath.Name = "btnBrowseDownloadPath";
            this.btnBrowseDownloadPath.Size = new System.Drawing.Size(57, 23);
            this.btnBrowseDownloadPath.TabIndex = 15;
            this.btnBrowseDownloadPath.Text = "Browse";
            this.btnBrowseDownloadPath.UseVisualStyleBackColor = true;
            this.btnBrowseDownloadPath.Click += new System.EventHandler(this.manualbtnBrowseDownloadPath_Click_1);
            // 
            // lblSheetName
            // 
            this.lblSheetName.Location = new System.Drawing.Point(3, 151);
            this.lblSheetName.Name = "lblSheetName";
            this.lblSheetName.Size = new System.Drawing.Size(190, 23);
            this.lblSheetName.TabIndex = 75;
            this.lblSheetName.Text = "Sheet name:";
            this.lblSheetName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSheetName
            // 
            this.tbSheetName.Location = new System.Drawing.Point(199, 153);
            this.tbSheetName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbSheetName.Name = "tbSheetName";
            this.tbSheetName.Size = new System.Drawing.Size(190, 20);
            this.tbSheetName.TabIndex = 80;
            this.tbSheetName.TextChanged += new System.EventHandler(this.manualtbSheetName_TextChanged_1);
            // 
            // lblReportInterval
            // 
            this.lblReportInterval.Location = new System.Drawing.Point(3, 1);
            this.lblReportInterval.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblReportInterval.Name = "lblReportInterval";
            this.lblReportInterval.Size = new System.Drawing.Size(190, 23);
            this.lblReportInterval.TabIndex = 90;
            this.lblReportInterval.Text = "Report interval:";
            this.lblReportInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlReportIntervalTypes
            // 
            this.ddlReportIntervalTypes.FormattingEnabled = true;
            this.ddlReportIntervalTypes.Location = new System.Drawing.Point(199, 2);
            this.ddlReportIntervalTypes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlReportIntervalTypes.Name = "ddlReportIntervalTypes";
            this.ddlReportIntervalTypes.Size = new System.Drawing.Size(190, 21);
            this.ddlReportIntervalTypes.TabIndex = 95;
            // 
            // lblPreviousDays
            // 
            this.lblPreviousDays.Location = new System.Drawing.Point(3, 30);
            this.lblPreviousDays.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblPreviousDays.Name = "lblPreviousDays";
            this.lblPreviousDays.Size = new System.Drawing.Size(190, 13);
            this.lblPreviousDays.TabIndex = 100;
            this.lblPreviousDays.Text = "Days:";
            this.lblPreviousDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudPreviousDays
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.nudPreviousDays, true);
            this.nudPreviousDays.Location = new System.Drawing.Point(199, 27);
            this.nudPreviousDays.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudPreviousDays.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudPreviousDays.Name = "nudPreviousDays";
            this.nudPreviousDays.Size = new System.Drawing.Size(65, 20);
            this.nudPreviousDays.TabIndex = 105;
            // 
            // lblCustomTypeStartDay
            // 
            this.lblCustomTypeStartDay.Location = new System.Drawing.Point(3, 54);
            this.lblCustomTypeStartDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustomTypeStartDay.Name = "lblCustomTypeStartDay";
            this.lblCustomTypeStartDay.Size = new System.Drawing.Size(190, 13);
            this.lblCustomTypeStartDay.TabIndex = 110;
            this.lblCustomTypeStartDay.Text = "StartDay:";
            this.lblCustomTypeStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.lblDownloadPath);
            this.flowLayoutPanel1.Controls.Add(this.tbReportDownloadOutputPath);
            this.flowLayoutPanel1.Controls.Add(this.btnBrowseDownloadPath);
            this.flowLayoutPanel1.Controls.Add(this.cbSplitResultInDailyFiles);
            this.flowLayoutPanel1.Controls.Add(this.cbIsServerSideCompressionRequired);
            this.flowLayoutPanel1.Controls.Add(this.lblTargetTypes);
            this.flowLayoutPanel1.Controls.Add(this.ddlTargetTypes);
            this.flowLayoutPanel1.Controls.Add(this.lblReport);
            this.flowLayoutPanel1.Controls.Add(this.ddlReports);
            this.flowLayoutPanel1.Controls.Add(this.iconReportDescription);
            this.flowLayoutPanel1.Controls.Add(this.lblFileName);
            this.flowLayoutPanel1.Controls.Add(this.tbFileName);
            this.flowLayoutPanel1.Controls.Add(this.rbUseSuffix);
            this.flowLayoutPanel1.Controls.Add(this.rbUseFixName);
            this.flowLayoutPanel1.Controls.Add(this.lblSheetName);
            this.flowLayoutPanel1.Controls.Add(this.tbSheetName);
            this.flowLayoutPanel1.Controls.Add(this.flpCustomReportWrapper);
            this.flowLayoutPanel1.Controls.Add(this.progressBar1);
            this.flowLayoutPanel1.Controls.Add(this.lblResult);
            this.flowLayoutPanel1.Controls.Add(this.btnDownloadReport);
            this.flowLayoutPanel1.Controls.Add(this.btnCancelDownload);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 3);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(478, 620);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.VisibleChanged += new System.EventHandler(this.flowLayoutPanel1_VisibleChanged);
            // 
            // cbSplitResultInDailyFiles
            // 
            this.cbSplitResultInDailyFiles.Location = new System.Drawing.Point(2, 34);
            this.cbSplitResultInDailyFiles.Margin = new System.Windows.Forms.Padding(2);
            this.cbSplitResultInDailyFiles.Name = "cbSplitResultInDailyFiles";
            this.cbSplitResultInDailyFiles.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbSplitResultInDailyFiles.Size = new System.Drawing.Size(211, 20);
            this.cbSplitResultInDailyFiles.TabIndex = 20;
            this.cbSplitResultInDailyFiles.Text = ":Split result into daily files";
            this.cbSplitResultInDailyFiles.UseVisualStyleBackColor = true;
            this.cbSplitResultInDailyFiles.CheckedChanged += new System.EventHandler(this.cbSplitResultInDailyFiles_CheckedChanged);
            // 
            // cbIsServerSideCompressionRequired
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.cbIsServerSideCompressionRequired, true);
            this.cbIsServerSideCompressionRequired.Location = new System.Drawing.Point(217, 34);
            this.cbIsServerSideCompressionRequired.Margin = new System.Windows.Forms.Padding(2);
            this.cbIsServerSideCompressionRequired.Name = "cbIsServerSideCompressionRequired";
            this.cbIsServerSideCompressionRequired.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbIsServerSideCompressionRequired.Size = new System.Drawing.Size(173, 20);
            this.cbIsServerSideCompressionRequired.TabIndex = 25;
            this.cbIsServerSideCompressionRequired.Text = ":Server side compression";
            this.cbIsServerSideCompressionRequired.UseVisualStyleBackColor = true;
            this.cbIsServerSideCompressionRequired.CheckedChanged += new System.EventHandler(this.cbSplitResultInDailyFiles_CheckedChanged);
            // 
            // lblTargetTypes
            // 
            this.lblTargetTypes.Location = new System.Drawing.Point(3, 57);
            this.lblTargetTypes.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblTargetTypes.Name = "lblTargetTypes";
            this.lblTargetTypes.Size = new System.Drawing.Size(190, 23);
            this.lblTargetTypes.TabIndex = 30;
            this.lblTargetTypes.Text = "Target:";
            this.lblTargetTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlTargetTypes
            // 
            this.ddlTargetTypes.FormattingEnabled = true;
            this.ddlTargetTypes.Location = new System.Drawing.Point(199, 58);
            this.ddlTargetTypes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlTargetTypes.Name = "ddlTargetTypes";
            this.ddlTargetTypes.Size = new System.Drawing.Size(190, 21);
            this.ddlTargetTypes.TabIndex = 35;
            this.ddlTargetTypes.SelectedIndexChanged += new System.EventHandler(this.ddlTargetTypes_SelectedIndexChanged);
            // 
            // lblReport
            // 
            this.lblReport.Location = new System.Drawing.Point(3, 82);
            this.lblReport.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(190, 23);
            this.lblReport.TabIndex = 40;
            this.lblReport.Text = " Report:";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlReports
            // 
            this.ddlReports.FormattingEnabled = true;
            this.ddlReports.Location = new System.Drawing.Point(199, 83);
            this.ddlReports.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ddlReports.Name = "ddlReports";
            this.ddlReports.Size = new System.Drawing.Size(190, 21);
            this.ddlReports.TabIndex = 45;
            // 
            // iconReportDescription
            // 
            this.iconReportDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowLayoutPanel1.SetFlowBreak(this.iconReportDescription, true);
            this.iconReportDescription.Image = global::CustomReportDownloaderTool.Properties.Resources.sign_info_icon1;
            this.iconReportDescription.Location = new System.Drawing.Point(395, 81);
            this.iconReportDescription.Name = "iconReportDescription";
            this.iconReportDescription.Size = new System.Drawing.Size(23, 23);
            this.iconReportDescription.TabIndex = 50;
            this.iconReportDescription.Visible = false;
            this.iconReportDescription.Click += new System.EventHandler(this.iconReportDescription_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(3, 106);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(190, 23);
            this.lblFileName.TabIndex = 55;
            this.lblFileName.Text = "File name:";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFileName
            // 
            this.tbFileName.Location = new System.Drawing.Point(199, 108);
            this.tbFileName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(190, 20);
            this.tbFileName.TabIndex = 60;
            this.tbFileName.TextChanged += new System.EventHandler(this.tbFileName_TextChanged);
            // 
            // rbUseSuffix
            // 
            this.rbUseSuffix.AutoSize = true;
            this.rbUseSuffix.Location = new System.Drawing.Point(200, 132);
            this.rbUseSuffix.Margin = new System.Windows.Forms.Padding(200, 2, 3, 2);
            this.rbUseSuffix.Name = "rbUseSuffix";
            this.rbUseSuffix.Size = new System.Drawing.Size(93, 17);
            this.rbUseSuffix.TabIndex = 65;
            this.rbUseSuffix.TabStop = true;
            this.rbUseSuffix.Text = "Use only suffix";
            this.rbUseSuffix.UseVisualStyleBackColor = true;
            // 
            // rbUseFixName
            // 
            this.rbUseFixName.AutoSize = true;
            this.rbUseFixName.Location = new System.Drawing.Point(299, 132);
            this.rbUseFixName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUseFixName.Name = "rbUseFixName";
            this.rbUseFixName.Size = new System.Drawing.Size(86, 17);
            this.rbUseFixName.TabIndex = 70;
            this.rbUseFixName.TabStop = true;
            this.rbUseFixName.Text = "Use fix name";
            this.rbUseFixName.UseVisualStyleBackColor = true;
            this.rbUseFixName.CheckedChanged += new System.EventHandler(this.rbUseFixName_CheckedChanged);
            // 
            // flpCustomReportWrapper
            // 
            this.flpCustomReportWrapper.AutoSize = true;
            this.flpCustomReportWrapper.Controls.Add(this.lblReportInterval);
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
            this.flowLayoutPanel1.SetFlowBreak(this.flpCustomReportWrapper, true);
            this.flpCustomReportWrapper.Location = new System.Drawing.Point(0, 178);
            this.flpCustomReportWrapper.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.flpCustomReportWrapper.Name = "flpCustomReportWrapper";
            this.flpCustomReportWrapper.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.flpCustomReportWrapper.Size = new System.Drawing.Size(442, 193);
            this.flpCustomReportWrapper.TabIndex = 85;
            this.flpCustomReportWrapper.Visible = false;
            // 
            // dpCustomTypeStartDay
            // 
            this.dpCustomTypeStartDay.Location = new System.Drawing.Point(199, 51);
            this.dpCustomTypeStartDay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dpCustomTypeStartDay.Name = "dpCustomTypeStartDay";
            this.dpCustomTypeStartDay.Size = new System.Drawing.Size(190, 20);
            this.dpCustomTypeStartDay.TabIndex = 115;
            this.dpCustomTypeStartDay.ValueChanged += new System.EventHandler(this.manualdpCustomTypeStartDay_ValueChanged_1);
            // 
            // lblCustomTypeEndDay
            // 
            this.lblCustomTypeEndDay.Location = new System.Drawing.Point(3, 78);
            this.lblCustomTypeEndDay.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblCustomTypeEndDay.Name = "lblCustomTypeEndDay";
            this.lblCustomTypeEndDay.Size = new System.Drawing.Size(190, 13);
            this.lblCustomTypeEndDay.TabIndex = 120;
            this.lblCustomTypeEndDay.Text = "EndDay:";
            this.lblCustomTypeEndDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dpCustomTypeEndDay
            // 
            this.dpCustomTypeEndDay.Location = new System.Drawing.Point(199, 75);
            this.dpCustomTypeEndDay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dpCustomTypeEndDay.Name = "dpCustomTypeEndDay";
            this.dpCustomTypeEndDay.Size = new System.Drawing.Size(190, 20);
            this.dpCustomTypeEndDay.TabIndex = 125;
            this.dpCustomTypeEndDay.ValueChanged += new System.EventHandler(this.manualdpCustomTypeEndDay_ValueChanged_1);
            // 
            // lblUserIds
            // 
            this.lblUserIds.Location = new System.Drawing.Point(3, 97);
            this.lblUserIds.Name = "lblUserIds";
            this.lblUserIds.Size = new System.Drawing.Size(190, 23);
            this.lblUserIds.TabIndex = 130;
            this.lblUserIds.Text = "UserIds (separated by comma):";
            this.lblUserIds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUserIds
            // 
            this.tbUserIds.Location = new System.Drawing.Point(199, 99);
            this.tbUserIds.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserIds.Name = "tbUserIds";
            this.tbUserIds.Size = new System.Drawing.Size(190, 20);
            this.tbUserIds.TabIndex = 135;
            this.tbUserIds.TextChanged += new System.EventHandler(this.manualtbUserIds_TextChanged);
            // 
            // lblUserGroupIds
            // 
            this.lblUserGroupIds.Location = new System.Drawing.Point(3, 121);
            this.lblUserGroupIds.Name = "lblUserGroupIds";
            this.lblUserGroupIds.Size = new System.Drawing.Size(190, 23);
            this.lblUserGroupIds.TabIndex = 140;
            this.lblUserGroupIds.Text = "Usergroup Ids (separated by comma):";
            this.lblUserGroupIds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUserGroupIds
            // 
            this.tbUserGroupIds.Location = new System.Drawing.Point(199, 123);
            this.tbUserGroupIds.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserGroupIds.Name = "tbUserGroupIds";
            this.tbUserGroupIds.Size = new System.Drawing.Size(190, 20);
            this.tbUserGroupIds.TabIndex = 145;
            this.tbUserGroupIds.TextChanged += new System.EventHandler(this.manualtbUserGroupIds_TextChanged_1);
            // 
            // lblMaxAffectedUsers
            // 
            this.lblMaxAffectedUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxAffectedUsers.Location = new System.Drawing.Point(3, 145);
            this.lblMaxAffectedUsers.Name = "lblMaxAffectedUsers";
            this.lblMaxAffectedUsers.Size = new System.Drawing.Size(190, 23);
            this.lblMaxAffectedUsers.TabIndex = 150;
            this.lblMaxAffectedUsers.Text = "Max affected users per request:";
            this.lblMaxAffectedUsers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudMaxAffectedUsers
            // 
            this.nudMaxAffectedUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudMaxAffectedUsers.Location = new System.Drawing.Point(199, 147);
            this.nudMaxAffectedUsers.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMaxAffectedUsers.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudMaxAffectedUsers.Name = "nudMaxAffectedUsers";
            this.nudMaxAffectedUsers.Size = new System.Drawing.Size(65, 20);
            this.nudMaxAffectedUsers.TabIndex = 155;
            this.nudMaxAffectedUsers.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // iconMaxAffectedUsers
            // 
            this.iconMaxAffectedUsers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flpCustomReportWrapper.SetFlowBreak(this.iconMaxAffectedUsers, true);
            this.iconMaxAffectedUsers.Image = global::CustomReportDownloaderTool.Properties.Resources.sign_info_icon1;
            this.iconMaxAffectedUsers.Location = new System.Drawing.Point(270, 145);
            this.iconMaxAffectedUsers.Name = "iconMaxAffectedUsers";
            this.iconMaxAffectedUsers.Size = new System.Drawing.Size(23, 23);
            this.iconMaxAffectedUsers.TabIndex = 160;
            this.iconMaxAffectedUsers.Click += new System.EventHandler(this.iconMaxAffectedUsers_Click);
            // 
            // lblMinimalTimeForIdleStatusInSec
            // 
            this.lblMinimalTimeForIdleStatusInSec.Location = new System.Drawing.Point(3, 169);
            this.lblMinimalTimeForIdleStatusInSec.Name = "lblMinimalTimeForIdleStatusInSec";
            this.lblMinimalTimeForIdleStatusInSec.Size = new System.Drawing.Size(190, 23);
            this.lblMinimalTimeForIdleStatusInSec.TabIndex = 165;
            this.lblMinimalTimeForIdleStatusInSec.Text = "Minimal time for idle status (sec):";
            this.lblMinimalTimeForIdleStatusInSec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudMinimalTimeForIdleStatusInSec
            // 
            this.flpCustomReportWrapper.SetFlowBreak(this.nudMinimalTimeForIdleStatusInSec, true);
            this.nudMinimalTimeForIdleStatusInSec.Location = new System.Drawing.Point(199, 171);
            this.nudMinimalTimeForIdleStatusInSec.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.nudMinimalTimeForIdleStatusInSec.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudMinimalTimeForIdleStatusInSec.Name = "nudMinimalTimeForIdleStatusInSec";
            this.nudMinimalTimeForIdleStatusInSec.Size = new System.Drawing.Size(65, 20);
            this.nudMinimalTimeForIdleStatusInSec.TabIndex = 170;
            // 
            // progressBar1
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.progressBar1, true);
            this.progressBar1.Location = new System.Drawing.Point(3, 377);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(475, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 175;
            this.progressBar1.Visible = false;
            // 
            // lblResult
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.lblResult, true);
            this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.Location = new System.Drawing.Point(2, 403);
            this.lblResult.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(476, 38);
            this.lblResult.TabIndex = 180;
            this.lblResult.Text = "Result";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblResult.Visible = false;
            // 
            // btnDownloadReport
            // 
            this.btnDownloadReport.Location = new System.Drawing.Point(131, 444);
            this.btnDownloadReport.Margin = new System.Windows.Forms.Padding(131, 3, 3, 3);
            this.btnDownloadReport.Name = "btnDownloadReport";
            this.btnDownloadReport.Size = new System.Drawing.Size(108, 23);
            this.btnDownloadReport.TabIndex = 185;
            this.btnDownloadReport.Text = "Download report";
            this.btnDownloadReport.UseVisualStyleBackColor = true;
            this.btnDownloadReport.Click += new System.EventHandler(this.manualbtnDownloadReport_Click_1);
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.Location = new System.Drawing.Point(245, 444);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(108, 23);
            this.btnCancelDownload.TabIndex = 190;
            this.btnCancelDownload.Text = "Cancel download";
            this.btnCancelDownload.UseVisualStyleBackColor = true;
            this.btnCancelDownload.Click += new System.EventHandler(this.manualbtnCancelDownload_Click_1);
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
            // errorCustomTypeEndDay
            // 
            this.errorCustomTypeEndDay.ContainerControl = this;
            // 
            // errorCustomTypeStartDay
            // 
            this.errorCustomTypeStartDay.ContainerControl = this;
            // 
            // errorSplitIntoDailyFiles
            // 
            this.errorSplitIntoDailyFiles.ContainerControl = this;
            // 
            // errorFileName
            // 
            this.errorFileName.ContainerControl = this;
            // 
            // errorUseFixName
            // 
            this.errorUseFixName.ContainerControl = this;
            // 
            // ManualReportDownloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ManualReportDownloader";
            this.Size = new System.Drawing.Size(478, 625);
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviousDays)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flpCustomReportWrapper.ResumeLayout(false);
            this.flpCustomReportWrapper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAffectedUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinimalTimeForIdleStatusInSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorReportDownloadOutputPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSheetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserIds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUserGroupIds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeEndDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorCustomTypeStartDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSplitIntoDailyFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorUseFixName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTargetTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcReports)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblDownloadPath;
        private System.Windows.Forms.TextBox tbReportDownloadOutputPath;
        private System.Windows.Forms.Button btnBrowseDownloadPath;
        private System.Windows.Forms.Label lblSheetName;
        private System.Windows.Forms.TextBox tbSheetName;
        private System.Windows.Forms.Label lblReportInterval;
        private System.Windows.Forms.ComboBox ddlReportIntervalTypes;
        private System.Windows.Forms.Label lblPreviousDays;
        private System.Windows.Forms.NumericUpDown nudPreviousDays;
        private System.Windows.Forms.Label lblCustomTypeStartDay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.DateTimePicker dpCustomTypeStartDay;
        private System.Windows.Forms.DateTimePicker dpCustomTypeEndDay;
        private System.Windows.Forms.Label lblUserIds;
        private System.Windows.Forms.TextBox tbUserIds;
        private System.Windows.Forms.Label lblUserGroupIds;
        private System.Windows.Forms.TextBox tbUserGroupIds;
        private System.Windows.Forms.Label lblMinimalTimeForIdleStatusInSec;
        private System.Windows.Forms.NumericUpDown nudMinimalTimeForIdleStatusInSec;
        private System.Windows.Forms.Button btnCancelDownload;
        private System.Windows.Forms.Button btnDownloadReport;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.ErrorProvider errorReportDownloadOutputPath;
        private System.Windows.Forms.ErrorProvider errorSheetName;
        private System.Windows.Forms.ErrorProvider errorUserIds;
        private System.Windows.Forms.ErrorProvider errorUserGroupIds;
        private System.Windows.Forms.ErrorProvider errorCustomTypeEndDay;
        private System.Windows.Forms.ErrorProvider errorCustomTypeStartDay;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.CheckBox cbSplitResultInDailyFiles;
        private System.Windows.Forms.RadioButton rbUseSuffix;
        private System.Windows.Forms.RadioButton rbUseFixName;
        private System.Windows.Forms.ErrorProvider errorSplitIntoDailyFiles;
        private System.Windows.Forms.ErrorProvider errorFileName;
        private System.Windows.Forms.ErrorProvider errorUseFixName;
        private System.Windows.Forms.CheckBox cbIsServerSideCompressionRequired;
        private System.Windows.Forms.Label lblMaxAffectedUsers;
        private System.Windows.Forms.NumericUpDown nudMaxAffectedUsers;
        private System.Windows.Forms.Label iconMaxAffectedUsers;
        private System.Windows.Forms.Label lblCustomTypeEndDay;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblTargetTypes;
        private System.Windows.Forms.ComboBox ddlTargetTypes;
        private System.Windows.Forms.FlowLayoutPanel flpCustomReportWrapper;
        private System.Windows.Forms.Label iconReportDescription;
        private System.Windows.Forms.BindingSource srcTargetTypes;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.ComboBox ddlReports;
        private System.Windows.Forms.BindingSource srcReports;
    }
}
