namespace OutlookAddinFromAPI
{
    partial class LoginForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.WindowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ConnectionModeContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.ConnectionMode = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.PasswordPanel = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.LoginTxtBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.LoginTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.PasswordTxtBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.PasswordTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.ShowPassword = new System.Windows.Forms.PictureBox();
            this.CodeTOTPBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.CodeTOTP = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.SSOPanel = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.SSOLoginBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.SSOLoginTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.ResetSSO = new System.Windows.Forms.CheckBox();
            this.CodeTOTPSSOBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.CodeTOTPSSO = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.CertificateLayout = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.CertificateCombo = new System.Windows.Forms.ComboBox();
            this.CodeTOTPPKIBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.CodeTOTPPKI = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.sharedAccountControls = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.SharedUsers = new System.Windows.Forms.ComboBox();
            this.roundedLayoutPanel1 = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.SharedUserCode = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.ShowSharedPassword = new System.Windows.Forms.PictureBox();
            this.ErrorLabel = new OutlookAddinFromAPI.GrowLabel();
            this.AuthOnStartup = new System.Windows.Forms.CheckBox();
            this.RememberPasswordLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.RememberPassword = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MessageLabel = new OutlookAddinFromAPI.GrowLabel();
            this.ProgressAuth = new System.Windows.Forms.ProgressBar();
            this.ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.LoginBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CancelBtn = new OutlookAddinFromAPI.RoundedButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.WindowPanel.SuspendLayout();
            this.ConnectionModeContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.PasswordPanel.SuspendLayout();
            this.LoginTxtBorder.SuspendLayout();
            this.PasswordTxtBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).BeginInit();
            this.CodeTOTPBorder.SuspendLayout();
            this.SSOPanel.SuspendLayout();
            this.SSOLoginBorder.SuspendLayout();
            this.CodeTOTPSSOBorder.SuspendLayout();
            this.CertificateLayout.SuspendLayout();
            this.CodeTOTPPKIBorder.SuspendLayout();
            this.sharedAccountControls.SuspendLayout();
            this.roundedLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowSharedPassword)).BeginInit();
            this.RememberPasswordLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // WindowPanel
            // 
            resources.ApplyResources(this.WindowPanel, "WindowPanel");
            this.WindowPanel.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.WindowPanel.Controls.Add(this.ConnectionModeContainer);
            this.WindowPanel.Controls.Add(this.PasswordPanel);
            this.WindowPanel.Controls.Add(this.SSOPanel);
            this.WindowPanel.Controls.Add(this.CertificateLayout);
            this.WindowPanel.Controls.Add(this.sharedAccountControls);
            this.WindowPanel.Controls.Add(this.ErrorLabel);
            this.WindowPanel.Controls.Add(this.AuthOnStartup);
            this.WindowPanel.Controls.Add(this.RememberPasswordLayout);
            this.WindowPanel.Controls.Add(this.MessageLabel);
            this.WindowPanel.Controls.Add(this.ProgressAuth);
            this.WindowPanel.Controls.Add(this.ButtonPanel);
            this.WindowPanel.Name = "WindowPanel";
            this.toolTip1.SetToolTip(this.WindowPanel, resources.GetString("WindowPanel.ToolTip"));
            // 
            // ConnectionModeContainer
            // 
            resources.ApplyResources(this.ConnectionModeContainer, "ConnectionModeContainer");
            this.ConnectionModeContainer.Controls.Add(this.ConnectionMode);
            this.ConnectionModeContainer.Controls.Add(this.pictureBox2);
            this.ConnectionModeContainer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConnectionModeContainer.Name = "ConnectionModeContainer";
            this.toolTip1.SetToolTip(this.ConnectionModeContainer, resources.GetString("ConnectionModeContainer.ToolTip"));
            // 
            // ConnectionMode
            // 
            resources.ApplyResources(this.ConnectionMode, "ConnectionMode");
            this.ConnectionMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConnectionMode.ForeColor = System.Drawing.Color.FromArgb(41, 155, 226);
            this.ConnectionMode.Name = "ConnectionMode";
            this.toolTip1.SetToolTip(this.ConnectionMode, resources.GetString("ConnectionMode.ToolTip"));
            this.ConnectionMode.Click += new System.EventHandler(this.ConnectionMode_Click);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::OutlookAddinFromAPI.Properties.Resources.menu_down;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
            this.pictureBox2.Click += new System.EventHandler(this.ConnectionMode_Click);
            // 
            // PasswordPanel
            // 
            resources.ApplyResources(this.PasswordPanel, "PasswordPanel");
            this.PasswordPanel.Controls.Add(this.LoginTxtBorder);
            this.PasswordPanel.Controls.Add(this.PasswordTxtBorder);
            this.PasswordPanel.Controls.Add(this.CodeTOTPBorder);
            this.PasswordPanel.CornerRadius = 5;
            this.PasswordPanel.CustomBackColor = System.Drawing.Color.White;
            this.PasswordPanel.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.PasswordPanel.CustomBorderThickness = 2F;
            this.PasswordPanel.Name = "PasswordPanel";
            this.toolTip1.SetToolTip(this.PasswordPanel, resources.GetString("PasswordPanel.ToolTip"));
            // 
            // LoginTxtBorder
            // 
            resources.ApplyResources(this.LoginTxtBorder, "LoginTxtBorder");
            this.LoginTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.LoginTxtBorder.Controls.Add(this.LoginTxt);
            this.LoginTxtBorder.CornerRadius = 5;
            this.LoginTxtBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.LoginTxtBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.LoginTxtBorder.CustomBorderThickness = 2F;
            this.LoginTxtBorder.Name = "LoginTxtBorder";
            this.toolTip1.SetToolTip(this.LoginTxtBorder, resources.GetString("LoginTxtBorder.ToolTip"));
            // 
            // LoginTxt
            // 
            resources.ApplyResources(this.LoginTxt, "LoginTxt");
            this.LoginTxt.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.LoginTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LoginTxt.Name = "LoginTxt";
            this.toolTip1.SetToolTip(this.LoginTxt, resources.GetString("LoginTxt.ToolTip"));
            this.LoginTxt.TextChanged += new System.EventHandler(this.LoginTxt_TextChanged);
            this.LoginTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LoginTxt_KeyPress);
            // 
            // PasswordTxtBorder
            // 
            resources.ApplyResources(this.PasswordTxtBorder, "PasswordTxtBorder");
            this.PasswordTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.PasswordTxtBorder.Controls.Add(this.PasswordTxt);
            this.PasswordTxtBorder.Controls.Add(this.ShowPassword);
            this.PasswordTxtBorder.CornerRadius = 5;
            this.PasswordTxtBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.PasswordTxtBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.PasswordTxtBorder.CustomBorderThickness = 2F;
            this.PasswordTxtBorder.Name = "PasswordTxtBorder";
            this.toolTip1.SetToolTip(this.PasswordTxtBorder, resources.GetString("PasswordTxtBorder.ToolTip"));
            // 
            // PasswordTxt
            // 
            resources.ApplyResources(this.PasswordTxt, "PasswordTxt");
            this.PasswordTxt.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.PasswordTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswordTxt.Name = "PasswordTxt";
            this.toolTip1.SetToolTip(this.PasswordTxt, resources.GetString("PasswordTxt.ToolTip"));
            this.PasswordTxt.TextChanged += new System.EventHandler(this.PasswordTxt_TextChanged);
            this.PasswordTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PasswordTxt_KeyPress);
            // 
            // ShowPassword
            // 
            resources.ApplyResources(this.ShowPassword, "ShowPassword");
            this.ShowPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowPassword.Image = global::OutlookAddinFromAPI.Properties.Resources.eye;
            this.ShowPassword.Name = "ShowPassword";
            this.ShowPassword.TabStop = false;
            this.toolTip1.SetToolTip(this.ShowPassword, resources.GetString("ShowPassword.ToolTip"));
            this.ShowPassword.Click += new System.EventHandler(this.showPassword_Click);
            // 
            // CodeTOTPBorder
            // 
            resources.ApplyResources(this.CodeTOTPBorder, "CodeTOTPBorder");
            this.CodeTOTPBorder.BackColor = System.Drawing.Color.Transparent;
            this.CodeTOTPBorder.Controls.Add(this.CodeTOTP);
            this.CodeTOTPBorder.CornerRadius = 5;
            this.CodeTOTPBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTPBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CodeTOTPBorder.CustomBorderThickness = 2F;
            this.CodeTOTPBorder.Name = "CodeTOTPBorder";
            this.toolTip1.SetToolTip(this.CodeTOTPBorder, resources.GetString("CodeTOTPBorder.ToolTip"));
            // 
            // CodeTOTP
            // 
            resources.ApplyResources(this.CodeTOTP, "CodeTOTP");
            this.CodeTOTP.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CodeTOTP.Name = "CodeTOTP";
            this.toolTip1.SetToolTip(this.CodeTOTP, resources.GetString("CodeTOTP.ToolTip"));
            this.CodeTOTP.TextChanged += new System.EventHandler(this.PasswordTxt_TextChanged);
            this.CodeTOTP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodeTOTP_KeyPress);
            // 
            // SSOPanel
            // 
            resources.ApplyResources(this.SSOPanel, "SSOPanel");
            this.SSOPanel.Controls.Add(this.label3);
            this.SSOPanel.Controls.Add(this.SSOLoginBorder);
            this.SSOPanel.Controls.Add(this.ResetSSO);
            this.SSOPanel.Controls.Add(this.CodeTOTPSSOBorder);
            this.SSOPanel.CornerRadius = 5;
            this.SSOPanel.CustomBackColor = System.Drawing.Color.White;
            this.SSOPanel.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.SSOPanel.CustomBorderThickness = 2F;
            this.SSOPanel.Name = "SSOPanel";
            this.toolTip1.SetToolTip(this.SSOPanel, resources.GetString("SSOPanel.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // SSOLoginBorder
            // 
            resources.ApplyResources(this.SSOLoginBorder, "SSOLoginBorder");
            this.SSOLoginBorder.BackColor = System.Drawing.Color.Transparent;
            this.SSOLoginBorder.Controls.Add(this.SSOLoginTxt);
            this.SSOLoginBorder.CornerRadius = 5;
            this.SSOLoginBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.SSOLoginBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.SSOLoginBorder.CustomBorderThickness = 2F;
            this.SSOLoginBorder.Name = "SSOLoginBorder";
            this.toolTip1.SetToolTip(this.SSOLoginBorder, resources.GetString("SSOLoginBorder.ToolTip"));
            // 
            // SSOLoginTxt
            // 
            resources.ApplyResources(this.SSOLoginTxt, "SSOLoginTxt");
            this.SSOLoginTxt.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.SSOLoginTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SSOLoginTxt.Name = "SSOLoginTxt";
            this.toolTip1.SetToolTip(this.SSOLoginTxt, resources.GetString("SSOLoginTxt.ToolTip"));
            this.SSOLoginTxt.TextChanged += new System.EventHandler(this.SSOLoginTxt_TextChanged);
            // 
            // ResetSSO
            // 
            resources.ApplyResources(this.ResetSSO, "ResetSSO");
            this.ResetSSO.BackColor = System.Drawing.Color.Transparent;
            this.ResetSSO.Name = "ResetSSO";
            this.toolTip1.SetToolTip(this.ResetSSO, resources.GetString("ResetSSO.ToolTip"));
            this.ResetSSO.UseVisualStyleBackColor = false;
            // 
            // CodeTOTPSSOBorder
            // 
            resources.ApplyResources(this.CodeTOTPSSOBorder, "CodeTOTPSSOBorder");
            this.CodeTOTPSSOBorder.BackColor = System.Drawing.Color.Transparent;
            this.CodeTOTPSSOBorder.Controls.Add(this.CodeTOTPSSO);
            this.CodeTOTPSSOBorder.CornerRadius = 5;
            this.CodeTOTPSSOBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTPSSOBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CodeTOTPSSOBorder.CustomBorderThickness = 2F;
            this.CodeTOTPSSOBorder.Name = "CodeTOTPSSOBorder";
            this.toolTip1.SetToolTip(this.CodeTOTPSSOBorder, resources.GetString("CodeTOTPSSOBorder.ToolTip"));
            // 
            // CodeTOTPSSO
            // 
            resources.ApplyResources(this.CodeTOTPSSO, "CodeTOTPSSO");
            this.CodeTOTPSSO.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTPSSO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CodeTOTPSSO.Name = "CodeTOTPSSO";
            this.toolTip1.SetToolTip(this.CodeTOTPSSO, resources.GetString("CodeTOTPSSO.ToolTip"));
            this.CodeTOTPSSO.TextChanged += new System.EventHandler(this.CodeTOTPSSO_TextChanged);
            this.CodeTOTPSSO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodeTOTPSSO_KeyPress);
            // 
            // CertificateLayout
            // 
            resources.ApplyResources(this.CertificateLayout, "CertificateLayout");
            this.CertificateLayout.Controls.Add(this.label2);
            this.CertificateLayout.Controls.Add(this.CertificateCombo);
            this.CertificateLayout.Controls.Add(this.CodeTOTPPKIBorder);
            this.CertificateLayout.CornerRadius = 5;
            this.CertificateLayout.CustomBackColor = System.Drawing.Color.White;
            this.CertificateLayout.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CertificateLayout.CustomBorderThickness = 2F;
            this.CertificateLayout.Name = "CertificateLayout";
            this.toolTip1.SetToolTip(this.CertificateLayout, resources.GetString("CertificateLayout.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // CertificateCombo
            // 
            resources.ApplyResources(this.CertificateCombo, "CertificateCombo");
            this.CertificateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CertificateCombo.FormattingEnabled = true;
            this.CertificateCombo.Name = "CertificateCombo";
            this.toolTip1.SetToolTip(this.CertificateCombo, resources.GetString("CertificateCombo.ToolTip"));
            this.CertificateCombo.SelectedIndexChanged += new System.EventHandler(this.CertificateCombo_SelectedIndexChanged);
            // 
            // CodeTOTPPKIBorder
            // 
            resources.ApplyResources(this.CodeTOTPPKIBorder, "CodeTOTPPKIBorder");
            this.CodeTOTPPKIBorder.BackColor = System.Drawing.Color.Transparent;
            this.CodeTOTPPKIBorder.Controls.Add(this.CodeTOTPPKI);
            this.CodeTOTPPKIBorder.CornerRadius = 5;
            this.CodeTOTPPKIBorder.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTPPKIBorder.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CodeTOTPPKIBorder.CustomBorderThickness = 2F;
            this.CodeTOTPPKIBorder.Name = "CodeTOTPPKIBorder";
            this.toolTip1.SetToolTip(this.CodeTOTPPKIBorder, resources.GetString("CodeTOTPPKIBorder.ToolTip"));
            // 
            // CodeTOTPPKI
            // 
            resources.ApplyResources(this.CodeTOTPPKI, "CodeTOTPPKI");
            this.CodeTOTPPKI.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.CodeTOTPPKI.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CodeTOTPPKI.Name = "CodeTOTPPKI";
            this.toolTip1.SetToolTip(this.CodeTOTPPKI, resources.GetString("CodeTOTPPKI.ToolTip"));
            this.CodeTOTPPKI.TextChanged += new System.EventHandler(this.CodeTOTPPKI_TextChanged);
            this.CodeTOTPPKI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodeTOTPPKI_KeyPress);
            // 
            // sharedAccountControls
            // 
            resources.ApplyResources(this.sharedAccountControls, "sharedAccountControls");
            this.sharedAccountControls.Controls.Add(this.label1);
            this.sharedAccountControls.Controls.Add(this.SharedUsers);
            this.sharedAccountControls.Controls.Add(this.roundedLayoutPanel1);
            this.sharedAccountControls.CornerRadius = 5;
            this.sharedAccountControls.CustomBackColor = System.Drawing.Color.White;
            this.sharedAccountControls.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.sharedAccountControls.CustomBorderThickness = 2F;
            this.sharedAccountControls.Name = "sharedAccountControls";
            this.toolTip1.SetToolTip(this.sharedAccountControls, resources.GetString("sharedAccountControls.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // SharedUsers
            // 
            resources.ApplyResources(this.SharedUsers, "SharedUsers");
            this.SharedUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SharedUsers.FormattingEnabled = true;
            this.SharedUsers.Name = "SharedUsers";
            this.toolTip1.SetToolTip(this.SharedUsers, resources.GetString("SharedUsers.ToolTip"));
            this.SharedUsers.SelectedIndexChanged += new System.EventHandler(this.SharedUsers_SelectedIndexChanged);
            // 
            // roundedLayoutPanel1
            // 
            resources.ApplyResources(this.roundedLayoutPanel1, "roundedLayoutPanel1");
            this.roundedLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.roundedLayoutPanel1.Controls.Add(this.SharedUserCode);
            this.roundedLayoutPanel1.Controls.Add(this.ShowSharedPassword);
            this.roundedLayoutPanel1.CornerRadius = 5;
            this.roundedLayoutPanel1.CustomBackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.roundedLayoutPanel1.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.roundedLayoutPanel1.CustomBorderThickness = 2F;
            this.roundedLayoutPanel1.Name = "roundedLayoutPanel1";
            this.toolTip1.SetToolTip(this.roundedLayoutPanel1, resources.GetString("roundedLayoutPanel1.ToolTip"));
            // 
            // SharedUserCode
            // 
            resources.ApplyResources(this.SharedUserCode, "SharedUserCode");
            this.SharedUserCode.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.SharedUserCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SharedUserCode.Name = "SharedUserCode";
            this.toolTip1.SetToolTip(this.SharedUserCode, resources.GetString("SharedUserCode.ToolTip"));
            this.SharedUserCode.TextChanged += new System.EventHandler(this.SharedUserCode_TextChanged);
            // 
            // ShowSharedPassword
            // 
            resources.ApplyResources(this.ShowSharedPassword, "ShowSharedPassword");
            this.ShowSharedPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowSharedPassword.Image = global::OutlookAddinFromAPI.Properties.Resources.eye;
            this.ShowSharedPassword.Name = "ShowSharedPassword";
            this.ShowSharedPassword.TabStop = false;
            this.toolTip1.SetToolTip(this.ShowSharedPassword, resources.GetString("ShowSharedPassword.ToolTip"));
            this.ShowSharedPassword.Click += new System.EventHandler(this.ShowSharedPassword_Click);
            // 
            // ErrorLabel
            // 
            resources.ApplyResources(this.ErrorLabel, "ErrorLabel");
            this.ErrorLabel.Name = "ErrorLabel";
            this.toolTip1.SetToolTip(this.ErrorLabel, resources.GetString("ErrorLabel.ToolTip"));
            // 
            // AuthOnStartup
            // 
            resources.ApplyResources(this.AuthOnStartup, "AuthOnStartup");
            this.AuthOnStartup.Name = "AuthOnStartup";
            this.toolTip1.SetToolTip(this.AuthOnStartup, resources.GetString("AuthOnStartup.ToolTip"));
            this.AuthOnStartup.UseVisualStyleBackColor = true;
            this.AuthOnStartup.CheckedChanged += new System.EventHandler(this.AuthOnStartup_CheckedChanged);
            // 
            // RememberPasswordLayout
            // 
            resources.ApplyResources(this.RememberPasswordLayout, "RememberPasswordLayout");
            this.RememberPasswordLayout.Controls.Add(this.RememberPassword);
            this.RememberPasswordLayout.Controls.Add(this.pictureBox1);
            this.RememberPasswordLayout.Name = "RememberPasswordLayout";
            this.toolTip1.SetToolTip(this.RememberPasswordLayout, resources.GetString("RememberPasswordLayout.ToolTip"));
            // 
            // RememberPassword
            // 
            resources.ApplyResources(this.RememberPassword, "RememberPassword");
            this.RememberPassword.Name = "RememberPassword";
            this.toolTip1.SetToolTip(this.RememberPassword, resources.GetString("RememberPassword.ToolTip"));
            this.RememberPassword.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::OutlookAddinFromAPI.Properties.Resources.help_circle_outline;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // MessageLabel
            // 
            resources.ApplyResources(this.MessageLabel, "MessageLabel");
            this.MessageLabel.Name = "MessageLabel";
            this.toolTip1.SetToolTip(this.MessageLabel, resources.GetString("MessageLabel.ToolTip"));
            this.MessageLabel.UseWaitCursor = true;
            // 
            // ProgressAuth
            // 
            resources.ApplyResources(this.ProgressAuth, "ProgressAuth");
            this.ProgressAuth.Name = "ProgressAuth";
            this.ProgressAuth.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolTip1.SetToolTip(this.ProgressAuth, resources.GetString("ProgressAuth.ToolTip"));
            // 
            // ButtonPanel
            // 
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Controls.Add(this.LoginBtn);
            this.ButtonPanel.Controls.Add(this.CancelBtn);
            this.ButtonPanel.Name = "ButtonPanel";
            this.toolTip1.SetToolTip(this.ButtonPanel, resources.GetString("ButtonPanel.ToolTip"));
            // 
            // LoginBtn
            // 
            resources.ApplyResources(this.LoginBtn, "LoginBtn");
            this.LoginBtn.BackColor = System.Drawing.Color.Transparent;
            this.LoginBtn.ButtonColor = System.Drawing.Color.FromArgb(41, 155, 226);
            this.LoginBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.LoginBtn.ButtonColorHover = System.Drawing.Color.FromArgb(125, 190, 231);
            this.LoginBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LoginBtn.ForeColor = System.Drawing.Color.White;
            this.LoginBtn.Name = "LoginBtn";
            this.toolTip1.SetToolTip(this.LoginBtn, resources.GetString("LoginBtn.ToolTip"));
            this.LoginBtn.UseVisualStyleBackColor = false;
            this.LoginBtn.Click += new System.EventHandler(this.LoginBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonColor = System.Drawing.Color.Gray;
            this.CancelBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.CancelBtn.ButtonColorHover = System.Drawing.Color.DarkGray;
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelBtn.Name = "CancelBtn";
            this.toolTip1.SetToolTip(this.CancelBtn, resources.GetString("CancelBtn.ToolTip"));
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 250;
            this.toolTip1.ForeColor = System.Drawing.Color.OrangeRed;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // LoginForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.WindowPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Activated += new System.EventHandler(this.LoginForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.WindowPanel.ResumeLayout(false);
            this.WindowPanel.PerformLayout();
            this.ConnectionModeContainer.ResumeLayout(false);
            this.ConnectionModeContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.PasswordPanel.ResumeLayout(false);
            this.PasswordPanel.PerformLayout();
            this.LoginTxtBorder.ResumeLayout(false);
            this.PasswordTxtBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).EndInit();
            this.CodeTOTPBorder.ResumeLayout(false);
            this.SSOPanel.ResumeLayout(false);
            this.SSOPanel.PerformLayout();
            this.SSOLoginBorder.ResumeLayout(false);
            this.CodeTOTPSSOBorder.ResumeLayout(false);
            this.CertificateLayout.ResumeLayout(false);
            this.CertificateLayout.PerformLayout();
            this.CodeTOTPPKIBorder.ResumeLayout(false);
            this.sharedAccountControls.ResumeLayout(false);
            this.sharedAccountControls.PerformLayout();
            this.roundedLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowSharedPassword)).EndInit();
            this.RememberPasswordLayout.ResumeLayout(false);
            this.RememberPasswordLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel WindowPanel;
        private System.Windows.Forms.FlowLayoutPanel ButtonPanel;
        private System.Windows.Forms.ComboBox SharedUsers;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CertificateCombo;
        private System.Windows.Forms.CheckBox AuthOnStartup;
        private System.Windows.Forms.ProgressBar ProgressAuth;
        private RoundedLayoutPanel LoginTxtBorder;
        private RoundedLayoutPanel PasswordTxtBorder;
        private PlaceholderTextBox LoginTxt;
        private PlaceholderTextBox PasswordTxt;
        private RoundedLayoutPanel CodeTOTPBorder;
        private PlaceholderTextBox CodeTOTP;
        private RoundedButton LoginBtn;
        private RoundedButton CancelBtn;
        private System.Windows.Forms.Label ConnectionMode;
        private RoundedLayoutPanel CodeTOTPPKIBorder;
        private PlaceholderTextBox CodeTOTPPKI;
        private RoundedLayoutPanel roundedLayoutPanel1;
        private PlaceholderTextBox SharedUserCode;
        private System.Windows.Forms.Label label1;
        private RoundedLayoutPanel sharedAccountControls;
        private RoundedLayoutPanel PasswordPanel;
        private RoundedLayoutPanel CertificateLayout;
        private System.Windows.Forms.CheckBox RememberPassword;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel RememberPasswordLayout;
        private System.Windows.Forms.PictureBox pictureBox1;
        private GrowLabel MessageLabel;
        private GrowLabel ErrorLabel;
        private System.Windows.Forms.PictureBox ShowPassword;
        private System.Windows.Forms.PictureBox ShowSharedPassword;
        private RoundedLayoutPanel SSOPanel;
        private RoundedLayoutPanel SSOLoginBorder;
        private PlaceholderTextBox SSOLoginTxt;
        private System.Windows.Forms.FlowLayoutPanel ConnectionModeContainer;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private RoundedLayoutPanel CodeTOTPSSOBorder;
        private PlaceholderTextBox CodeTOTPSSO;
        private System.Windows.Forms.CheckBox ResetSSO;
    }
}
