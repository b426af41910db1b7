namespace CustomReportDownloaderTool.UserControls
{
    partial class ServiceConfigurator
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
            this.errorSettingtbAuthCode = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorSettingtbApiAddress = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorServiceUserName = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnServiceCredentialChange = new System.Windows.Forms.Button();
            this.serviceCredentialChangeResult = new System.Windows.Forms.Label();
            this.tbServicePassword = new System.Windows.Forms.TextBox();
            this.lblServicePassword = new System.Windows.Forms.Label();
            this.tbServiceUserName = new System.Windows.Forms.TextBox();
            this.lblServiceUserName = new System.Windows.Forms.Label();
            this.rbServiceLogonCustomAccount = new System.Windows.Forms.RadioButton();
            this.rbServiceLogonLocalSystem = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnServiceStartAutomatically = new System.Windows.Forms.Button();
            this.btnServiceUninstall = new System.Windows.Forms.Button();
            this.btnServiceInstall = new System.Windows.Forms.Button();
            this.serviceModificationResult = new System.Windows.Forms.Label();
            this.flpServiceConfig = new System.Windows.Forms.FlowLayoutPanel();
            this.settingBtnSave = new System.Windows.Forms.Button();
            this.settingResult = new System.Windows.Forms.Label();
            this.settingtbServiceName = new WmTextBox();
            this.settinglblServiceName = new System.Windows.Forms.Label();
            this.settingtbApiAddress = new WmTextBox();
            this.settinglblApiAddress = new System.Windows.Forms.Label();
            this.settingtbAuthCode = new WmTextBox();
            this.settinglblAuthCode = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.settinglblRestApiAddress = new System.Windows.Forms.Label();
            this.settingtbRestApiAddress = new WmTextBox();
            this.errorSettingtbRestApiAddress = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbAuthCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbApiAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorServiceUserName)).BeginInit();
            this.flpServiceConfig.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbRestApiAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // errorSettingtbAuthCode
            // 
            this.errorSettingtbAuthCode.ContainerControl = this;
            // 
            // errorSettingtbApiAddress
            // 
            this.errorSettingtbApiAddress.ContainerControl = this;
            // 
            // errorServiceUserName
            // 
            this.errorServiceUserName.ContainerControl = this;
            // 
            // btnServiceCredentialChange
            // 
            this.btnServiceCredentialChange.Location = new System.Drawing.Point(351, 185);
            this.btnServiceCredentialChange.Name = "btnServiceCredentialChange";
            this.btnServiceCredentialChange.Size = new System.Drawing.Size(65, 23);
            this.btnServiceCredentialChange.TabIndex = 22;
            this.btnServiceCredentialChange.Text = "Save";
            this.btnServiceCredentialChange.UseVisualStyleBackColor = true;
            this.btnServiceCredentialChange.Click += new System.EventHandler(this.btnServiceCredentialChange_Click_1);
            // 
            // serviceCredentialChangeResult
            // 
            this.serviceCredentialChangeResult.Location = new System.Drawing.Point(2, 184);
            this.serviceCredentialChangeResult.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.serviceCredentialChangeResult.Name = "serviceCredentialChangeResult";
            this.serviceCredentialChangeResult.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.serviceCredentialChangeResult.Size = new System.Drawing.Size(344, 42);
            this.serviceCredentialChangeResult.TabIndex = 21;
            this.serviceCredentialChangeResult.Text = "Result";
            this.serviceCredentialChangeResult.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbServicePassword
            // 
            this.flpServiceConfig.SetFlowBreak(this.tbServicePassword, true);
            this.tbServicePassword.Location = new System.Drawing.Point(123, 160);
            this.tbServicePassword.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.tbServicePassword.Name = "tbServicePassword";
            this.tbServicePassword.Size = new System.Drawing.Size(293, 20);
            this.tbServicePassword.TabIndex = 20;
            this.tbServicePassword.UseSystemPasswordChar = true;
            this.tbServicePassword.Visible = false;
            // 
            // lblServicePassword
            // 
            this.lblServicePassword.Location = new System.Drawing.Point(45, 160);
            this.lblServicePassword.Margin = new System.Windows.Forms.Padding(45, 4, 0, 0);
            this.lblServicePassword.Name = "lblServicePassword";
            this.lblServicePassword.Size = new System.Drawing.Size(76, 19);
            this.lblServicePassword.TabIndex = 19;
            this.lblServicePassword.Text = "Password:";
            this.lblServicePassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblServicePassword.Visible = false;
            // 
            // tbServiceUserName
            // 
            this.flpServiceConfig.SetFlowBreak(this.tbServiceUserName, true);
            this.tbServiceUserName.Location = new System.Drawing.Point(123, 134);
            this.tbServiceUserName.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.tbServiceUserName.Name = "tbServiceUserName";
            this.tbServiceUserName.Size = new System.Drawing.Size(293, 20);
            this.tbServiceUserName.TabIndex = 18;
            this.tbServiceUserName.Visible = false;
            this.tbServiceUserName.TextChanged += new System.EventHandler(this.tbServiceUserName_TextChanged);
            // 
            // lblServiceUserName
            // 
            this.lblServiceUserName.Location = new System.Drawing.Point(45, 134);
            this.lblServiceUserName.Margin = new System.Windows.Forms.Padding(45, 4, 0, 0);
            this.lblServiceUserName.Name = "lblServiceUserName";
            this.lblServiceUserName.Size = new System.Drawing.Size(76, 19);
            this.lblServiceUserName.TabIndex = 17;
            this.lblServiceUserName.Text = "User name:";
            this.lblServiceUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblServiceUserName.Visible = false;
            // 
            // rbServiceLogonCustomAccount
            // 
            this.rbServiceLogonCustomAccount.AutoSize = true;
            this.flpServiceConfig.SetFlowBreak(this.rbServiceLogonCustomAccount, true);
            this.rbServiceLogonCustomAccount.Location = new System.Drawing.Point(25, 109);
            this.rbServiceLogonCustomAccount.Margin = new System.Windows.Forms.Padding(25, 2, 2, 2);
            this.rbServiceLogonCustomAccount.Name = "rbServiceLogonCustomAccount";
            this.rbServiceLogonCustomAccount.Size = new System.Drawing.Size(123, 17);
            this.rbServiceLogonCustomAccount.TabIndex = 16;
            this.rbServiceLogonCustomAccount.TabStop = true;
            this.rbServiceLogonCustomAccount.Text = "Use custom account";
            this.rbServiceLogonCustomAccount.UseVisualStyleBackColor = true;
            this.rbServiceLogonCustomAccount.CheckedChanged += new System.EventHandler(this.rbServiceLogonCustomAccount_CheckedChanged);
            // 
            // rbServiceLogonLocalSystem
            // 
            this.rbServiceLogonLocalSystem.AutoSize = true;
            this.flpServiceConfig.SetFlowBreak(this.rbServiceLogonLocalSystem, true);
            this.rbServiceLogonLocalSystem.Location = new System.Drawing.Point(25, 88);
            this.rbServiceLogonLocalSystem.Margin = new System.Windows.Forms.Padding(25, 2, 2, 2);
            this.rbServiceLogonLocalSystem.Name = "rbServiceLogonLocalSystem";
            this.rbServiceLogonLocalSystem.Size = new System.Drawing.Size(146, 17);
            this.rbServiceLogonLocalSystem.TabIndex = 15;
            this.rbServiceLogonLocalSystem.TabStop = true;
            this.rbServiceLogonLocalSystem.Text = "Use local system account";
            this.rbServiceLogonLocalSystem.UseVisualStyleBackColor = true;
            this.rbServiceLogonLocalSystem.Click += new System.EventHandler(this.rbServiceLogonLocalSystem_CheckedChanged);
            // 
            // label1
            // 
            this.flpServiceConfig.SetFlowBreak(this.label1, true);
            this.label1.Location = new System.Drawing.Point(2, 63);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 11, 2, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 19);
            this.label1.TabIndex = 14;
            this.label1.Text = "Log on type:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnServiceStartAutomatically
            // 
            this.flpServiceConfig.SetFlowBreak(this.btnServiceStartAutomatically, true);
            this.btnServiceStartAutomatically.Location = new System.Drawing.Point(270, 26);
            this.btnServiceStartAutomatically.Margin = new System.Windows.Forms.Padding(26, 3, 3, 3);
            this.btnServiceStartAutomatically.Name = "btnServiceStartAutomatically";
            this.btnServiceStartAutomatically.Size = new System.Drawing.Size(148, 23);
            this.btnServiceStartAutomatically.TabIndex = 13;
            this.btnServiceStartAutomatically.Text = "Set startup type: automatic";
            this.btnServiceStartAutomatically.UseVisualStyleBackColor = true;
            this.btnServiceStartAutomatically.Click += new System.EventHandler(this.btnServiceStartAutomatically_Click);
            // 
            // btnServiceUninstall
            // 
            this.btnServiceUninstall.Location = new System.Drawing.Point(149, 26);
            this.btnServiceUninstall.Margin = new System.Windows.Forms.Padding(26, 3, 3, 3);
            this.btnServiceUninstall.Name = "btnServiceUninstall";
            this.btnServiceUninstall.Size = new System.Drawing.Size(92, 23);
            this.btnServiceUninstall.TabIndex = 12;
            this.btnServiceUninstall.Text = "Uninstall service";
            this.btnServiceUninstall.UseVisualStyleBackColor = true;
            this.btnServiceUninstall.Click += new System.EventHandler(this.btnServiceUninstall_Click_1);
            // 
            // btnServiceInstall
            // 
            this.btnServiceInstall.Location = new System.Drawing.Point(28, 26);
            this.btnServiceInstall.Margin = new System.Windows.Forms.Padding(28, 3, 3, 3);
            this.btnServiceInstall.Name = "btnServiceInstall";
            this.btnServiceInstall.Size = new System.Drawing.Size(92, 23);
            this.btnServiceInstall.TabIndex = 11;
            this.btnServiceInstall.Text = "Install service";
            this.btnServiceInstall.UseVisualStyleBackColor = true;
            this.btnServiceInstall.Click += new System.EventHandler(this.btnServiceInstall_Click_1);
            // 
            // serviceModificationResult
            // 
            this.serviceModificationResult.Location = new System.Drawing.Point(2, 2);
            this.serviceModificationResult.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.serviceModificationResult.Name = "serviceModificationResult";
            this.serviceModificationResult.Size = new System.Drawing.Size(410, 21);
            this.serviceModificationResult.TabIndex = 10;
            this.serviceModificationResult.Text = "Result";
            this.serviceModificationResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.serviceModificationResult.Visible = false;
            // 
            // flpServiceConfig
            // 
            this.flpServiceConfig.Controls.Add(this.serviceModificationResult);
            this.flpServiceConfig.Controls.Add(this.btnServiceInstall);
            this.flpServiceConfig.Controls.Add(this.btnServiceUninstall);
            this.flpServiceConfig.Controls.Add(this.btnServiceStartAutomatically);
            this.flpServiceConfig.Controls.Add(this.label1);
            this.flpServiceConfig.Controls.Add(this.rbServiceLogonLocalSystem);
            this.flpServiceConfig.Controls.Add(this.rbServiceLogonCustomAccount);
            this.flpServiceConfig.Controls.Add(this.lblServiceUserName);
            this.flpServiceConfig.Controls.Add(this.tbServiceUserName);
            this.flpServiceConfig.Controls.Add(this.lblServicePassword);
            this.flpServiceConfig.Controls.Add(this.tbServicePassword);
            this.flpServiceConfig.Controls.Add(this.serviceCredentialChangeResult);
            this.flpServiceConfig.Controls.Add(this.btnServiceCredentialChange);
            this.flpServiceConfig.Location = new System.Drawing.Point(0, 153);
            this.flpServiceConfig.Margin = new System.Windows.Forms.Padding(2);
            this.flpServiceConfig.Name = "flpServiceConfig";
            this.flpServiceConfig.Size = new System.Drawing.Size(478, 211);
            this.flpServiceConfig.TabIndex = 55;
            // 
            // settingBtnSave
            // 
            this.settingBtnSave.Location = new System.Drawing.Point(370, 119);
            this.settingBtnSave.Name = "settingBtnSave";
            this.settingBtnSave.Size = new System.Drawing.Size(65, 23);
            this.settingBtnSave.TabIndex = 9;
            this.settingBtnSave.Text = "Save";
            this.settingBtnSave.UseVisualStyleBackColor = true;
            this.settingBtnSave.Click += new System.EventHandler(this.settingBtnSave_Click_1);
            // 
            // settingResult
            // 
            this.settingResult.Location = new System.Drawing.Point(22, 116);
            this.settingResult.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.settingResult.Name = "settingResult";
            this.settingResult.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.settingResult.Size = new System.Drawing.Size(344, 26);
            this.settingResult.TabIndex = 8;
            this.settingResult.Text = "Result";
            this.settingResult.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.settingResult.Visible = false;
            // 
            // settingtbServiceName
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.settingtbServiceName, true);
            this.settingtbServiceName.Hint = "CustomReportDownloaderService";
            this.settingtbServiceName.Location = new System.Drawing.Point(123, 76);
            this.settingtbServiceName.Margin = new System.Windows.Forms.Padding(2);
            this.settingtbServiceName.Name = "settingtbServiceName";
            this.settingtbServiceName.Size = new System.Drawing.Size(293, 20);
            this.settingtbServiceName.TabIndex = 7;
            // 
            // settinglblServiceName
            // 
            this.settinglblServiceName.Location = new System.Drawing.Point(2, 74);
            this.settinglblServiceName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.settinglblServiceName.Name = "settinglblServiceName";
            this.settinglblServiceName.Size = new System.Drawing.Size(117, 19);
            this.settinglblServiceName.TabIndex = 6;
            this.settinglblServiceName.Text = "Service name:";
            this.settinglblServiceName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // settingtbApiAddress
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.settingtbApiAddress, true);
            this.settingtbApiAddress.Hint = "https://quaribex.com/api/api.asmx";
            this.settingtbApiAddress.Location = new System.Drawing.Point(123, 28);
            this.settingtbApiAddress.Margin = new System.Windows.Forms.Padding(2);
            this.settingtbApiAddress.Name = "settingtbApiAddress";
            this.settingtbApiAddress.Size = new System.Drawing.Size(293, 20);
            this.settingtbApiAddress.TabIndex = 3;
            this.settingtbApiAddress.TextChanged += new System.EventHandler(this.settingtbApiAddress_TextChanged);
            // 
            // settinglblApiAddress
            // 
            this.settinglblApiAddress.Location = new System.Drawing.Point(2, 26);
            this.settinglblApiAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.settinglblApiAddress.Name = "settinglblApiAddress";
            this.settinglblApiAddress.Size = new System.Drawing.Size(117, 19);
            this.settinglblApiAddress.TabIndex = 2;
            this.settinglblApiAddress.Text = "Obvato Api Address:";
            this.settinglblApiAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // settingtbAuthCode
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.settingtbAuthCode, true);
            this.settingtbAuthCode.Hint = "00000000-0000-0000-0000-000000000000";
            this.settingtbAuthCode.Location = new System.Drawing.Point(123, 4);
            this.settingtbAuthCode.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.settingtbAuthCode.Name = "settingtbAuthCode";
            this.settingtbAuthCode.Size = new System.Drawing.Size(293, 20);
            this.settingtbAuthCode.TabIndex = 1;
            this.settingtbAuthCode.TextChanged += new System.EventHandler(this.settingtbAuthCode_TextChanged);
            // 
            // settinglblAuthCode
            // 
            this.settinglblAuthCode.Location = new System.Drawing.Point(2, 4);
            this.settinglblAuthCode.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.settinglblAuthCode.Name = "settinglblAuthCode";
            this.settinglblAuthCode.Size = new System.Drawing.Size(117, 19);
            this.settinglblAuthCode.TabIndex = 0;
            this.settinglblAuthCode.Text = "Auth code:";
            this.settinglblAuthCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.settinglblAuthCode);
            this.flowLayoutPanel3.Controls.Add(this.settingtbAuthCode);
            this.flowLayoutPanel3.Controls.Add(this.settinglblApiAddress);
            this.flowLayoutPanel3.Controls.Add(this.settingtbApiAddress);
            this.flowLayoutPanel3.Controls.Add(this.settinglblRestApiAddress);
            this.flowLayoutPanel3.Controls.Add(this.settingtbRestApiAddress);
            this.flowLayoutPanel3.Controls.Add(this.settinglblServiceName);
            this.flowLayoutPanel3.Controls.Add(this.settingtbServiceName);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(488, 97);
            this.flowLayoutPanel3.TabIndex = 54;
            // 
            // settinglblRestApiAddress
            // 
            this.settinglblRestApiAddress.Location = new System.Drawing.Point(2, 50);
            this.settinglblRestApiAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.settinglblRestApiAddress.Name = "settinglblRestApiAddress";
            this.settinglblRestApiAddress.Size = new System.Drawing.Size(117, 19);
            this.settinglblRestApiAddress.TabIndex = 4;
            this.settinglblRestApiAddress.Text = "Obvato Rest Api Address:";
            this.settinglblRestApiAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // settingtbRestApiAddress
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.settingtbRestApiAddress, true);
            this.settingtbRestApiAddress.Hint = "https://quaribex.com/api/restapi/";
            this.settingtbRestApiAddress.Location = new System.Drawing.Point(123, 52);
            this.settingtbRestApiAddress.Margin = new System.Windows.Forms.Padding(2);
            this.settingtbRestApiAddress.Name = "settingtbRestApiAddress";
            this.settingtbRestApiAddress.Size = new System.Drawing.Size(293, 20);
            this.settingtbRestApiAddress.TabIndex = 5;
            this.settingtbRestApiAddress.TextChanged += new System.EventHandler(this.settingtbRestApiAddress_TextChanged);
            // 
            // errorSettingtbRestApiAddress
            // 
            this.errorSettingtbRestApiAddress.ContainerControl = this;
            // 
            // ServiceConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingResult);
            this.Controls.Add(this.settingBtnSave);
            this.Controls.Add(this.flowLayoutPanel3);
            this.Controls.Add(this.flpServiceConfig);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ServiceConfigurator";
            this.Size = new System.Drawing.Size(478, 625);
            this.VisibleChanged += new System.EventHandler(this.ServiceConfigurator_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbAuthCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbApiAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorServiceUserName)).EndInit();
            this.flpServiceConfig.ResumeLayout(false);
            this.flpServiceConfig.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorSettingtbRestApiAddress)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ErrorProvider errorSettingtbAuthCode;
        private System.Windows.Forms.ErrorProvider errorSettingtbApiAddress;
        private System.Windows.Forms.ErrorProvider errorServiceUserName;
        private System.Windows.Forms.Label settingResult;
        private System.Windows.Forms.Button settingBtnSave;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label settinglblAuthCode;
        private System.Windows.Forms.Label settinglblApiAddress;
        private System.Windows.Forms.Label settinglblServiceName;
        private System.Windows.Forms.FlowLayoutPanel flpServiceConfig;
        private System.Windows.Forms.Label serviceModificationResult;
        private System.Windows.Forms.Button btnServiceInstall;
        private System.Windows.Forms.Button btnServiceUninstall;
        private System.Windows.Forms.Button btnServiceStartAutomatically;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbServiceLogonLocalSystem;
        private System.Windows.Forms.RadioButton rbServiceLogonCustomAccount;
        private System.Windows.Forms.Label lblServiceUserName;
        private System.Windows.Forms.TextBox tbServiceUserName;
        private System.Windows.Forms.Label lblServicePassword;
        private System.Windows.Forms.TextBox tbServicePassword;
        private System.Windows.Forms.Label serviceCredentialChangeResult;
        private System.Windows.Forms.Button btnServiceCredentialChange;
        private System.Windows.Forms.Label settinglblRestApiAddress;
        private System.Windows.Forms.ErrorProvider errorSettingtbRestApiAddress;
        private WmTextBox settingtbServiceName;
        private WmTextBox settingtbAuthCode;
        private WmTextBox settingtbApiAddress;
        private WmTextBox settingtbRestApiAddress;
    }
}
