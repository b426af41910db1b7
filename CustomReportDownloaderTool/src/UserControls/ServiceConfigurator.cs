/*
 * Lets an administrator edit the tool's connection settings and manage the background Windows
 * service those settings name. Init loads the text boxes from the shared Settings values, flags
 * blank fields with error icons, and, only for a member of the Administrators role, looks the
 * service up through ServiceController and WMI to set which install, uninstall, startup and logon
 * controls are enabled. The save handler writes the same four appSettings keys into the tool's and
 * the service's .exe.config files, copies them into Settings and then re-runs Init. The install
 * and uninstall handlers run sc.exe through CreateHiddenProcess, while startup mode and logon
 * account are changed by WMI methods on Win32_Service. Init also runs on every VisibleChanged, so
 * the panel is rebuilt from current state each time it is shown or hidden.
 */
using GenericFramework;
using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.ServiceProcess;
using System.Configuration;
using System.Text;
using System.Windows.Forms;

namespace CustomReportDownloaderTool.UserControls
{
    public partial class ServiceConfigurator : UserControl
    {
        public ServiceConfigurator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole panel from Settings and the live service state, so it can be called
        /// again at any time; it runs from VisibleChanged and after a successful save. Any
        /// exception inside it ends the process with exit code 1.
        /// </summary>
        public void Init()
        {
            LogUtils.Log("", "Init start:");

            try
            {
                // Assigning Text here raises the TextChanged handlers below when the value
                // actually changes, which set error icons and the Save button; the explicit checks
                // and the IsFormClean call further down then settle the final state, so they must
                // stay after these assignments.
                settingtbAuthCode.Text = Settings.AuthCode == default(Guid) ? "" : Settings.AuthCode.ToString();
                settingtbApiAddress.Text = Settings.ApiAddress;
                settingtbRestApiAddress.Text = Settings.RestApiAddress;
                settingtbServiceName.Text = Settings.ServiceName;

                // ErrorProvider shows its icon for any non-empty message, so a single space gives
                // the icon with a blank tooltip; an empty or default(Guid) auth code starts
                // flagged.
                if (Settings.AuthCode == default(Guid))
                {
                    errorSettingtbAuthCode.SetError(settingtbAuthCode, " ");
                }

                if (string.IsNullOrWhiteSpace(Settings.ApiAddress))
                {
                    errorSettingtbApiAddress.SetError(settingtbApiAddress, " ");
                }

                if (string.IsNullOrWhiteSpace(Settings.RestApiAddress))
                {
                    errorSettingtbRestApiAddress.SetError(settingtbRestApiAddress, " ");
                }

                // As a first step, check weather the user is Adminstrator or not...
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                bool isUserAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);

                if (!isUserAdmin)
                {
                    LogUtils.Log("", "User is not admin");
                    flpServiceConfig.Visible = false;
                }
                else
                {
                    LogUtils.Log("", "User is admin");
                    // The name match is exact and case-sensitive, and a blank or changed
                    // Settings.ServiceName simply finds nothing and takes the "not installed"
                    // branch.
                    var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == Settings.ServiceName);

                    if (service != null)
                    {
                        LogUtils.Log("", "Service is not null");
                        serviceModificationResult.Visible = false;

                        btnServiceInstall.Enabled = false;
                        btnServiceUninstall.Enabled = true;

                        var isServiceStartupAutomatic = false;
                        var serviceUserName = "";

                        // The name is escaped and wrapped in double quotes for the WQL string; for
                        // example a\b becomes Name="a\\b".
                        string query = "Select * from Win32_Service where Name=\"" + EscapeWql(Settings.ServiceName) + "\"";

                        LogUtils.Log("", "wmi start");
                        ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                        // At most one row is expected per service name; if none comes back, the
                        // defaults stay (not automatic, empty user), which leads to the
                        // local-system radio button below.
                        foreach (ManagementObject queryObj in searcher.Get())
                        {
                            isServiceStartupAutomatic = queryObj["StartMode"].ToString().ToLower() == "auto";
                            serviceUserName = queryObj["StartName"].ToString();
                        }

                        LogUtils.Log("", "wmi end");
                        btnServiceStartAutomatically.Enabled = !isServiceStartupAutomatic;

                        rbServiceLogonLocalSystem.Enabled = true;
                        rbServiceLogonCustomAccount.Enabled = true;
                        tbServiceUserName.Enabled = true;
                        tbServicePassword.Enabled = true;
                        serviceCredentialChangeResult.Text = "";
                        btnServiceCredentialChange.Enabled = false;
                        btnServiceCredentialChange.Visible = true;

                        // Win32_Service reports the built-in account as StartName "LocalSystem";
                        // that value or a blank one selects the local-system option, while any
                        // other account name is shown in the user-name box.
                        if ((serviceUserName.ToLower() == "localsystem") || string.IsNullOrWhiteSpace(serviceUserName))
                        {
                            rbServiceLogonLocalSystem.Checked = true;
                        }
                        else
                        {
                            // Setting Checked and Text raises
                            // rbServiceLogonCustomAccount_CheckedChanged and
                            // tbServiceUserName_TextChanged when the values change, so the
                            // credential Save button, disabled just above, can be enabled again
                            // here when the user name is not blank.
                            rbServiceLogonCustomAccount.Checked = true;
                            tbServiceUserName.Text = serviceUserName;
                            tbServiceUserName.Visible = true;
                            tbServicePassword.Visible = true;
                        }
                    }
                    else
                    {
                        LogUtils.Log("", "Service is null, serviceName: " + Settings.ServiceName);
                        // Install is offered only when a service name has been saved; with a blank
                        // name the button stays disabled until settings are saved again.
                        btnServiceInstall.Enabled = !string.IsNullOrWhiteSpace(Settings.ServiceName);
                        btnServiceUninstall.Enabled = false;
                        btnServiceStartAutomatically.Enabled = false;

                        rbServiceLogonLocalSystem.Checked = true;
                        rbServiceLogonLocalSystem.Enabled = false;
                        rbServiceLogonCustomAccount.Enabled = false;
                        tbServiceUserName.Enabled = false;
                        tbServicePassword.Enabled = false;
                        serviceCredentialChangeResult.Text = "";
                        btnServiceCredentialChange.Enabled = false;

                        serviceModificationResult.Text = "Failed to load service";
                        serviceModificationResult.ForeColor = Color.Red;
                        serviceModificationResult.Visible = true;
                    }
                }

                // IsFormClean checks only that the three required boxes are non-blank; the service
                // name is not required here.
                if (!IsFormClean())
                {
                    LogUtils.Log("", "Form not clean");
                    settingBtnSave.Enabled = false;

                    settingResult.Text = "Please provide basic data for the tool";
                    settingResult.ForeColor = Color.Red;
                    settingResult.Visible = true;
                }
                else
                {
                    LogUtils.Log("", "Form clean");
                    settingBtnSave.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                LogUtils.Log("", "Something went wrong during service configurator init, message: " + exc.Message, LogUtils.LogLevel.Error);
                Environment.Exit(1);
            }

            LogUtils.Log("", "Init end:");
        }

        /// <summary>
        /// Validates the auth code, writes AuthCode, ApiAddress, RestApiAddress and ServiceName to
        /// both the tool's and the service's configuration, and copies them into Settings only
        /// after both files have been saved. On success it calls Init, which looks the service up
        /// again under the possibly new name.
        /// </summary>
        private void settingBtnSave_Click_1(object sender, EventArgs e)
        {
            LogUtils.Log("", "Setting btn save clicked start");

            try
            {
                settingBtnSave.Enabled = false;
                settingResult.Visible = false;


                LogUtils.Log("", "Auth code load start");
                // IsFormClean accepts any non-blank text, so the GUID format is checked again
                // here; this early return leaves Save disabled until a text box change re-runs
                // IsFormClean, and it skips Init.
                if (!Guid.TryParse(settingtbAuthCode.Text, out var authCode))
                {
                    LogUtils.Log("", "Auth code load failed");
                    settingResult.Text = "Invalid format for AuthCode";
                    settingResult.ForeColor = Color.Red;
                    settingResult.Visible = true;
                    return;
                }

                LogUtils.Log("", "Auth code load succeeded");

                // BaseDirectory is the folder of the running executable; both executables are
                // expected to sit in that same folder.
                var toolPath = AppDomain.CurrentDomain.BaseDirectory + "CustomReportDownloaderTool.exe";
                LogUtils.Log("", "Tool Exe config start, path: " + toolPath);

                // OpenExeConfiguration opens the .config file that belongs to the given
                // executable, so this edits CustomReportDownloaderTool.exe.config.
                var config = ConfigurationManager.OpenExeConfiguration(toolPath);

                // Each key is overwritten when present and added when missing, so the file ends up
                // holding exactly one entry per key either way.
                if (config.AppSettings.Settings.AllKeys.Contains("AuthCode"))
                    config.AppSettings.Settings["AuthCode"].Value = authCode.ToString();
                else
                    config.AppSettings.Settings.Add("AuthCode", authCode.ToString());

                if (config.AppSettings.Settings.AllKeys.Contains("ApiAddress"))
                    config.AppSettings.Settings["ApiAddress"].Value = settingtbApiAddress.Text;
                else
                    config.AppSettings.Settings.Add("ApiAddress", settingtbApiAddress.Text);

                if (config.AppSettings.Settings.AllKeys.Contains("RestApiAddress"))
                    config.AppSettings.Settings["RestApiAddress"].Value = settingtbRestApiAddress.Text;
                else
                    config.AppSettings.Settings.Add("RestApiAddress", settingtbRestApiAddress.Text);

                if (config.AppSettings.Settings.AllKeys.Contains("ServiceName"))
                    config.AppSettings.Settings["ServiceName"].Value = settingtbServiceName.Text;
                else
                    config.AppSettings.Settings.Add("ServiceName", settingtbServiceName.Text);

                LogUtils.Log("", "Tool Exe config save start");
                config.Save();
                LogUtils.Log("", "Tool Exe config save end");

                LogUtils.Log("", "Tool Exe config end");

                // The service gets the same four values in its own
                // CustomReportDownloaderService.exe.config.
                var servicePath = AppDomain.CurrentDomain.BaseDirectory + "CustomReportDownloaderService.exe";
                LogUtils.Log("", "Tool Service config start, path: " + servicePath);

                var serviceConfig = ConfigurationManager.OpenExeConfiguration(servicePath);

                if (serviceConfig.AppSettings.Settings.AllKeys.Contains("AuthCode"))
                    serviceConfig.AppSettings.Settings["AuthCode"].Value = authCode.ToString();
                else
                    serviceConfig.AppSettings.Settings.Add("AuthCode", authCode.ToString());

                if (serviceConfig.AppSettings.Settings.AllKeys.Contains("ApiAddress"))
                    serviceConfig.AppSettings.Settings["ApiAddress"].Value = settingtbApiAddress.Text;
                else
                    serviceConfig.AppSettings.Settings.Add("ApiAddress", settingtbApiAddress.Text);

                if (serviceConfig.AppSettings.Settings.AllKeys.Contains("RestApiAddress"))
                    serviceConfig.AppSettings.Settings["RestApiAddress"].Value = settingtbRestApiAddress.Text;
                else
                    serviceConfig.AppSettings.Settings.Add("RestApiAddress", settingtbRestApiAddress.Text);

                if (serviceConfig.AppSettings.Settings.AllKeys.Contains("ServiceName"))
                    serviceConfig.AppSettings.Settings["ServiceName"].Value = settingtbServiceName.Text;
                else
                    serviceConfig.AppSettings.Settings.Add("ServiceName", settingtbServiceName.Text);

                LogUtils.Log("", "Tool Service config save start");
                serviceConfig.Save();
                LogUtils.Log("", "Tool Service config save end");

                LogUtils.Log("", "Tool Service config end");

                // Settings changes only after both Save calls have succeeded; if either throws,
                // the catch below runs and the in-memory values stay as they were.
                Settings.AuthCode = authCode;
                Settings.ApiAddress = settingtbApiAddress.Text;
                Settings.RestApiAddress = settingtbRestApiAddress.Text;
                Settings.ServiceName = settingtbServiceName.Text;

                settingResult.Text = "AppSettings have been successfully updated";
                settingResult.ForeColor = Color.Green;
                settingResult.Visible = true;
            }
            catch (Exception exc)
            {
                // On failure Save is re-enabled and the method returns before Init, so the user's
                // typed values stay in the boxes for another try.
                LogUtils.Log("", "Failed to update AppSettings, message: " + exc.Message, LogUtils.LogLevel.Error);
                settingResult.Text = "Failed to update AppSettings";
                settingResult.ForeColor = Color.Red;
                settingResult.Visible = true;
                settingBtnSave.Enabled = true;
                return;
            }

            LogUtils.Log("", "Setting btn save clicked end, init inc");
            Init();
        }

        /// <summary>
        /// Flags the auth code box when it is blank or not a parseable GUID and recomputes the Save
        /// button; typing also hides the last save result.
        /// </summary>
        private void settingtbAuthCode_TextChanged(object sender, EventArgs e)
        {
            settingResult.Visible = false;

            if ((string.IsNullOrWhiteSpace(settingtbAuthCode.Text) ||
                !Guid.TryParse(settingtbAuthCode.Text, out _)))
            {
                errorSettingtbAuthCode.SetError(settingtbAuthCode, " ");
            }
            else
                errorSettingtbAuthCode.Clear();

            // This enables Save from non-blank text alone, even while the GUID error icon is
            // shown.
            settingBtnSave.Enabled = IsFormClean();
        }

        /// <summary>
        /// Flags the API address box when it is blank and recomputes the Save button; the address
        /// format is not checked.
        /// </summary>
        private void settingtbApiAddress_TextChanged(object sender, EventArgs e)
        {
            settingResult.Visible = false;

            if (string.IsNullOrWhiteSpace(settingtbApiAddress.Text))
            {
                errorSettingtbApiAddress.SetError(settingtbApiAddress, " ");
            }
            else
                errorSettingtbApiAddress.Clear();

            settingBtnSave.Enabled = IsFormClean();
        }

        /// <summary>
        /// Same rule as the API address box, applied to the REST API address.
        /// </summary>
        private void settingtbRestApiAddress_TextChanged(object sender, EventArgs e)
        {
            settingResult.Visible = false;

            if (string.IsNullOrWhiteSpace(settingtbRestApiAddress.Text))
            {
                errorSettingtbRestApiAddress.SetError(settingtbRestApiAddress, " ");
            }
            else
                errorSettingtbRestApiAddress.Clear();

            settingBtnSave.Enabled = IsFormClean();
        }

        /// <summary>
        /// Creates the service with sc.exe using the saved service name and the service executable
        /// in this folder, then sets the button states from the outcome without calling Init.
        /// </summary>
        private void btnServiceInstall_Click_1(object sender, EventArgs e)
        {
            LogUtils.Log("", "Service process install start");
            btnServiceInstall.Enabled = false;
            serviceModificationResult.Visible = false;

            var isSuccessfulInstall = true;
            string output = "";

            try
            {
                var servicePath = AppDomain.CurrentDomain.BaseDirectory + "CustomReportDownloaderService.exe";

                // The name is wrapped in double quotes on the sc.exe command line, so a name with
                // a quote in it is rejected before any process starts and the failure branch below
                // reports it.
                if (Settings.ServiceName != null && Settings.ServiceName.Contains("\""))
                    throw new ArgumentException("Invalid service name");

                // sc.exe expects the space after "binPath="; for a name S the command becomes:
                // create "S" binPath= "<folder>CustomReportDownloaderService.exe".
                var arguments = "create \"" + Settings.ServiceName + "\" binPath= \"" + servicePath + "\"";

                CreateHiddenProcess("sc.exe", arguments, out output);

                LogUtils.Log("", "Service process install end");
            }
            catch (Exception ex)
            {
                LogUtils.Log("", "Service process install failed, exception" + ex.ToString(), LogUtils.LogLevel.Error);
                isSuccessfulInstall = false;
            }

            // sc.exe reports its result as text, so success means the lowercased output contains
            // "success"; output from a thrown exception stays empty and also fails this test.
            if (!isSuccessfulInstall || !(output.ToLower().Contains("success")))
            {
                LogUtils.Log("", "Service process install failed, output: " + output);
                isSuccessfulInstall = false;
                serviceModificationResult.Text = "Something went wrong during service installing";
                serviceModificationResult.ForeColor = Color.Red;
            }
            else
            {
                LogUtils.Log("", "Service process install succeeded, output:" + output);
                isSuccessfulInstall = true;
                serviceModificationResult.Text = "Successfully installed the following service: " + Settings.ServiceName;
                serviceModificationResult.ForeColor = Color.Green;

                rbServiceLogonCustomAccount.Enabled = true;
                rbServiceLogonLocalSystem.Enabled = true;
                tbServiceUserName.Enabled = true;
                tbServicePassword.Enabled = true;
                serviceCredentialChangeResult.Text = "";
                btnServiceCredentialChange.Enabled = false;
            }

            serviceModificationResult.Visible = true;

            // After a successful install only Uninstall and the startup button are usable; after a
            // failure Install is offered again.
            btnServiceInstall.Enabled = !isSuccessfulInstall;
            btnServiceUninstall.Enabled = isSuccessfulInstall;
            btnServiceStartAutomatically.Enabled = isSuccessfulInstall;

            LogUtils.Log("", "Service install ended");
        }

        /// <summary>
        /// Deletes the service with sc.exe and, on success, blanks ServiceName in this
        /// application's configuration and in Settings.
        /// </summary>
        private void btnServiceUninstall_Click_1(object sender, EventArgs e)
        {
            LogUtils.Log("", "Service process uninstall start");

            btnServiceStartAutomatically.Enabled = false;
            serviceModificationResult.Visible = false;

            var isSuccessfulUninstall = true;
            var output = "";

            try
            {
                if (Settings.ServiceName != null && Settings.ServiceName.Contains("\""))
                    throw new ArgumentException("Invalid service name");

                var arguments = "delete \"" + Settings.ServiceName + "\"";

                CreateHiddenProcess("sc.exe", arguments, out output);

                LogUtils.Log("", "Service process uninstall end");
            }
            catch (Exception ex)
            {
                LogUtils.Log("", "Service process uninstall failed, exception" + ex.ToString(), LogUtils.LogLevel.Error);
                isSuccessfulUninstall = false;
            }

            if (!isSuccessfulUninstall || !(output.ToLower().Contains("success")))
            {
                LogUtils.Log("", "Service process uninstall failed, output: " + output);
                isSuccessfulUninstall = false;
                serviceModificationResult.Text = "Something went wrong during service uninstalling";
                serviceModificationResult.ForeColor = Color.Red;
            }
            else
            {
                LogUtils.Log("", "Service process uninstall succeeded, output:" + output);
                isSuccessfulUninstall = true;

                serviceModificationResult.Text = "Service has been successfully uninstalled";
                serviceModificationResult.ForeColor = Color.Green;


                rbServiceLogonLocalSystem.Enabled = false;
                rbServiceLogonCustomAccount.Enabled = false;
                tbServiceUserName.Enabled = false;
                tbServicePassword.Enabled = false;
                serviceCredentialChangeResult.Text = "";
                btnServiceCredentialChange.Enabled = false;

                try
                {
                    LogUtils.Log("", "Service process uninstall exe config start" + output);
                    // The file is located by Application.ProductName plus ".exe" in the base
                    // folder; only this one configuration is updated here, not the service's.
                    var config = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.BaseDirectory + Application.ProductName + ".exe");

                    if (config.AppSettings.Settings.AllKeys.Contains("ServiceName"))
                        config.AppSettings.Settings["ServiceName"].Value = "";
                    else
                        config.AppSettings.Settings.Add("ServiceName", "");

                    LogUtils.Log("", "Service process uninstall exe config save start" + output);
                    config.Save();
                    LogUtils.Log("", "Service process uninstall exe config save end" + output);

                    // Clearing Settings.ServiceName here keeps Install disabled below and makes
                    // the next Init take the "not installed" branch; an error while saving ends
                    // the process with exit code 1.
                    Settings.ServiceName = "";

                    LogUtils.Log("", "Service process uninstall exe config end" + output);
                }
                catch (Exception exc)
                {
                    LogUtils.Log("", "Something went wrong during saving service name to app config, exception:" + exc.ToString(), LogUtils.LogLevel.Error);
                    Environment.Exit(1);
                }
            }

            serviceModificationResult.Visible = true;

            // After a successful uninstall Uninstall and the startup button are disabled; Install
            // waits, as in Init, until a service name is saved again.
            btnServiceInstall.Enabled = isSuccessfulUninstall && !string.IsNullOrWhiteSpace(Settings.ServiceName);
            btnServiceUninstall.Enabled = !isSuccessfulUninstall;
            btnServiceStartAutomatically.Enabled = !isSuccessfulUninstall;

            LogUtils.Log("", "Service process uninstall end");
        }

        /// <summary>
        /// Sets the service's start mode to Automatic through the WMI ChangeStartMode method; the
        /// button is enabled again only when the change did not succeed.
        /// </summary>
        private void btnServiceStartAutomatically_Click(object sender, EventArgs e)
        {
            LogUtils.Log("", "Service process start automatically start");

            btnServiceStartAutomatically.Enabled = false;
            serviceModificationResult.Visible = false;

            var isStartModeChanged = true;

            try
            {
                LogUtils.Log("", "Service process start automatically managementobject start");

                // The object path quotes the name with single quotes, which is why EscapeWql also
                // escapes single quotes.
                ManagementObject service = new ManagementObject("Win32_Service.Name='" + EscapeWql(Settings.ServiceName) + "'");

                // obtain in-parameters for the method
                ManagementBaseObject inParams = service.GetMethodParameters("ChangeStartMode");

                // Add the input parameters.
                inParams["StartMode"] = "Automatic";

                // Execute the method and obtain the return values.
                ManagementBaseObject outParams = service.InvokeMethod("ChangeStartMode", inParams, null);
                // A refusal (access denied, say) comes back as a nonzero ReturnValue.
                isStartModeChanged = Convert.ToUInt32(outParams["ReturnValue"]) == 0;
                LogUtils.Log("", "Service process start automatically managementobject end, return value: " + outParams["ReturnValue"]);
            }
            catch (Exception ex)
            {
                LogUtils.Log("", "Service process start automatically managementobject failed, exception: " + ex.ToString(), LogUtils.LogLevel.Error);
                isStartModeChanged = false;
            }


            if (!isStartModeChanged)
            {
                LogUtils.Log("", "Service process start automatically failed");
                serviceModificationResult.Text = "Something went wrong during changing startup type to automatic";
                serviceModificationResult.ForeColor = Color.Red;
            }
            else
            {
                LogUtils.Log("", "Service process start automatically succeeded");
                serviceModificationResult.Text = "Successfully changed startup type to automatic";
                serviceModificationResult.ForeColor = Color.Green;
            }

            serviceModificationResult.Visible = true;
            // On success the button stays disabled, matching Init, which disables it when the
            // start mode is already automatic.
            btnServiceStartAutomatically.Enabled = !isStartModeChanged;

            LogUtils.Log("", "Service process start automatically end");
        }

        /// <summary>
        /// Changes the account the service runs under. A custom account is first validated against
        /// the domain and then the local machine; the local-system option skips validation and
        /// passes "LocalSystem" with an empty password.
        /// </summary>
        private void btnServiceCredentialChange_Click_1(object sender, EventArgs e)
        {
            LogUtils.Log("", "Service process credentialtype change start");
            var isSuccessfulUpdate = true;
            var isValidAccount = false;
            btnServiceCredentialChange.Enabled = false;

            // For a custom account, a domain context is tried first. If building it throws or the
            // credentials do not validate there, a machine context with the same credentials is
            // tried. Either one validating them counts as valid.
            if (rbServiceLogonCustomAccount.Checked)
            {
                try
                {
                    LogUtils.Log("", "Validate credentials as Domain start");
                    // A null name lets the domain context use the domain of the current computer;
                    // an exception here, for example when no domain can be reached, is only logged
                    // and leads to the machine check.
                    using (var context = new PrincipalContext(ContextType.Domain, null, tbServiceUserName.Text,
                            tbServicePassword.Text))
                    using (PrincipalSearcher ps = new PrincipalSearcher(new UserPrincipal(context)))
                    {
                        // Building the context does not check the password; this does.
                        isValidAccount = context.ValidateCredentials(tbServiceUserName.Text, tbServicePassword.Text);
                    }
                    LogUtils.Log("", "Validate credentials as Domain ended, valid: " + isValidAccount);
                }
                catch
                {
                    LogUtils.Log("", "Validate credentials as Domain failed");
                }

                if (!isValidAccount)
                {
                    try
                    {
                        LogUtils.Log("", "Validate credentials as Machine start");
                        // The machine context checks the credentials against the local computer's
                        // own accounts.
                        using (var context = new PrincipalContext(ContextType.Machine, null, tbServiceUserName.Text,
                                tbServicePassword.Text))
                        using (PrincipalSearcher ps = new PrincipalSearcher(new UserPrincipal(context)))
                        {
                            isValidAccount = context.ValidateCredentials(tbServiceUserName.Text, tbServicePassword.Text);
                        }
                        LogUtils.Log("", "Validate credentials as Machine ended, valid: " + isValidAccount);
                    }
                    catch
                    {
                        LogUtils.Log("", "Validate credentials as Machine failed");
                    }
                }

                // Neither context accepted the credentials, so nothing is changed and the button
                // is enabled for another try.
                if (!isValidAccount)
                {
                    LogUtils.Log("", "Validate credentials failed");
                    serviceCredentialChangeResult.Text =
                        "The provided username/password combination is invalid";
                    serviceCredentialChangeResult.ForeColor = Color.Red;
                    btnServiceCredentialChange.Enabled = true;
                    return;
                }

                LogUtils.Log("", "Validate credentials succeeded");
            }

            try
            {

                LogUtils.Log("", "Change credentials, managementobject start");
                using (var service =
                    new ManagementObject(
                        new ManagementPath(string.Format("Win32_Service.Name='{0}'", EscapeWql(Settings.ServiceName)))))
                {
                    // Win32_Service.Change takes eleven positional arguments; the seventh and
                    // eighth are StartName and StartPassword, and null leaves every other service
                    // property unchanged.
                    var returnValue = service.InvokeMethod("Change",
                        new object[]
                        {
                        null, null, null, null, null, null,
                        (rbServiceLogonLocalSystem.Checked ? "LocalSystem" : tbServiceUserName.Text),
                        (rbServiceLogonLocalSystem.Checked ? "" : tbServicePassword.Text),
                        null, null, null
                        });
                    // A refusal comes back as a nonzero return value.
                    isSuccessfulUpdate = Convert.ToUInt32(returnValue) == 0;
                }

                LogUtils.Log("", "Change credentials, managementobject end");
            }
            catch (Exception ex)
            {
                LogUtils.Log("", "Change credentials, managementobject end, exception: " + ex.ToString(), LogUtils.LogLevel.Error);
                isSuccessfulUpdate = false;
            }


            if (isSuccessfulUpdate)
            {
                LogUtils.Log("", "Credentials change succeeded");
                // Clearing the boxes raises tbServiceUserName_TextChanged, which sets the error
                // icon and disables the button; the button is enabled again below.
                tbServiceUserName.Text = "";
                tbServicePassword.Text = "";

                serviceCredentialChangeResult.Text = "Successfully changed service identity";
                serviceCredentialChangeResult.ForeColor = Color.Green;
            }
            else
            {

                LogUtils.Log("", "Credentials change failed");
                serviceCredentialChangeResult.Text = "Something went wrong during service identity change";
                serviceCredentialChangeResult.ForeColor = Color.Red;
            }

            // Runs after both outcomes so the user can always submit again.
            btnServiceCredentialChange.Enabled = true;

            LogUtils.Log("", "Service process credentialtype change end");
        }

        /// <summary>
        /// Wired to Click, not CheckedChanged, so it runs only when the user clicks the button and
        /// not when Init sets Checked; it hides the credential fields and enables Save, since no
        /// user name is needed for this option.
        /// </summary>
        private void rbServiceLogonLocalSystem_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton == null) return;
            if (radioButton.Checked)
            {
                lblServiceUserName.Visible = false;
                tbServiceUserName.Visible = false;
                lblServicePassword.Visible = false;
                tbServicePassword.Visible = false;
                serviceCredentialChangeResult.Text = "";
                btnServiceCredentialChange.Enabled = true;
            }
        }

        /// <summary>
        /// Runs whenever the custom-account button becomes checked or unchecked; only the checked
        /// case shows the fields, and Save is enabled only when a user name is already present.
        /// </summary>
        private void rbServiceLogonCustomAccount_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton == null) return;
            if (radioButton.Checked)
            {
                lblServiceUserName.Visible = true;
                tbServiceUserName.Visible = true;
                lblServicePassword.Visible = true;
                tbServicePassword.Visible = true;
                serviceCredentialChangeResult.Text = "";
                btnServiceCredentialChange.Enabled = !string.IsNullOrWhiteSpace(tbServiceUserName.Text);
            }
        }

        /// <summary>
        /// Enables the credential Save button for any non-blank user name, whichever logon option
        /// is selected; the password is not checked here.
        /// </summary>
        private void tbServiceUserName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbServiceUserName.Text))
            {
                errorServiceUserName.SetError(tbServiceUserName, " ");
                btnServiceCredentialChange.Enabled = false;
            }
            else
            {
                errorServiceUserName.Clear();
                btnServiceCredentialChange.Enabled = true;
            }
        }

        /// <summary>
        /// True when the auth code, API address and REST API address boxes all contain
        /// non-whitespace text; the service name box is not part of the check.
        /// </summary>
        private bool IsFormClean()
        {
            if (string.IsNullOrWhiteSpace(settingtbAuthCode.Text))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(settingtbApiAddress.Text))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(settingtbRestApiAddress.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted WQL string, and turns null into an empty string.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null) return "";
            // Backslashes must be doubled first, otherwise the backslashes added before quotes
            // would be doubled too; for example a\b'c becomes a\\b\'c.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'");
        }

        /// <summary>
        /// Runs a program with no console window, waits for it to end and returns everything it
        /// wrote to standard output as text, one line per output line; exceptions from Start reach
        /// the caller.
        /// </summary>
        private static void CreateHiddenProcess(string fileName, string arguments, out string output)
        {
            LogUtils.Log("", $"CreateHiddenProcess fileName: {fileName}, arguments: {arguments}");
            output = "";

            var stdOutput = new StringBuilder();

            Process process = new Process();
            // Lines arrive on a thread-pool thread after BeginOutputReadLine; the final callback
            // carries null Data, which adds one empty line.
            process.OutputDataReceived += (sender, args) => stdOutput.AppendLine(args.Data);
            process.StartInfo.Verb = "runas";
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            process.Start();

            process.BeginOutputReadLine();
            // The parameterless WaitForExit also waits until the redirected output has been fully
            // read, so stdOutput is complete when it is turned into text.
            process.WaitForExit();

            output = stdOutput.ToString();
            process.Dispose();
        }

        /// <summary>
        /// Runs Init on every visibility change, both when the control is shown and when it is
        /// hidden, so the service lookup and WMI query run each time.
        /// </summary>
        private void ServiceConfigurator_VisibleChanged(object sender, EventArgs e)
        {
            Init();
        }
    }
}
