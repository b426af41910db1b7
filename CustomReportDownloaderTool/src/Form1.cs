using System;
using System.Configuration;
using System.Windows.Forms;

namespace CustomReportDownloaderTool
{
    /// <summary>
    /// The main window: settings, manual download and automatic jobs, one tab each. A tab's
    /// control starts its load when the tab is shown.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            // Settings come first: the settings tab reads them as soon as it becomes visible.
            LoadSettings();
            InitializeComponent();
        }

        /// <summary>
        /// Reads the keys that ServiceConfigurator saves into the tool's config file. A missing or
        /// malformed auth code is left empty.
        /// </summary>
        private static void LoadSettings()
        {
            Guid authCode;
            Settings.AuthCode = Guid.TryParse(ConfigurationManager.AppSettings["AuthCode"], out authCode) ? authCode : default(Guid);
            Settings.ApiAddress = ConfigurationManager.AppSettings["ApiAddress"];
            Settings.RestApiAddress = ConfigurationManager.AppSettings["RestApiAddress"];
            Settings.ServiceName = ConfigurationManager.AppSettings["ServiceName"];
        }
    }
}
