namespace CustomReportDownloaderTool
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.serviceConfigurator1 = new CustomReportDownloaderTool.UserControls.ServiceConfigurator();
            this.tabManual = new System.Windows.Forms.TabPage();
            this.manualReportDownloader1 = new CustomReportDownloaderTool.UserControls.ManualReportDownloader();
            this.tabAutomatic = new System.Windows.Forms.TabPage();
            this.automaticReportDownloadConfigurator1 = new CustomReportDownloaderTool.UserControls.AutomaticReportDownloadConfigurator();
            this.tabControl1.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabManual.SuspendLayout();
            this.tabAutomatic.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSettings);
            this.tabControl1.Controls.Add(this.tabManual);
            this.tabControl1.Controls.Add(this.tabAutomatic);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabSettings
            // 
            this.tabSettings.AutoScroll = true;
            this.tabSettings.Controls.Add(this.serviceConfigurator1);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Text = "Settings";
            // 
            // serviceConfigurator1
            // 
            this.serviceConfigurator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceConfigurator1.Name = "serviceConfigurator1";
            // 
            // tabManual
            // 
            this.tabManual.AutoScroll = true;
            this.tabManual.Controls.Add(this.manualReportDownloader1);
            this.tabManual.Name = "tabManual";
            this.tabManual.Text = "Manual download";
            // 
            // manualReportDownloader1
            // 
            this.manualReportDownloader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manualReportDownloader1.Name = "manualReportDownloader1";
            // 
            // tabAutomatic
            // 
            this.tabAutomatic.AutoScroll = true;
            this.tabAutomatic.Controls.Add(this.automaticReportDownloadConfigurator1);
            this.tabAutomatic.Name = "tabAutomatic";
            this.tabAutomatic.Text = "Automatic download";
            // 
            // automaticReportDownloadConfigurator1
            // 
            this.automaticReportDownloadConfigurator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.automaticReportDownloadConfigurator1.Name = "automaticReportDownloadConfigurator1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 740);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form1";
            this.Text = "Custom Report Downloader";
            this.tabControl1.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.tabManual.ResumeLayout(false);
            this.tabAutomatic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.TabControl tabControl1;
        internal System.Windows.Forms.TabPage tabSettings;
        internal System.Windows.Forms.TabPage tabManual;
        internal System.Windows.Forms.TabPage tabAutomatic;
        internal CustomReportDownloaderTool.UserControls.ServiceConfigurator serviceConfigurator1;
        internal CustomReportDownloaderTool.UserControls.ManualReportDownloader manualReportDownloader1;
        internal CustomReportDownloaderTool.UserControls.AutomaticReportDownloadConfigurator automaticReportDownloadConfigurator1;
    }
}
