namespace OutlookAddinFromAPI
{
    partial class SwitchAccountLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchAccountLogin));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ConnectToAccount = new GrowLabel();
            this.PasswordTxtBorder = new RoundedLayoutPanel();
            this.PasswordTxt = new PlaceholderTextBox();
            this.ShowPassword = new System.Windows.Forms.PictureBox();
            this.CertificateLayout = new RoundedLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.CertificateCombo = new System.Windows.Forms.ComboBox();
            this.ResetSSO = new System.Windows.Forms.CheckBox();
            this.MessageLabel = new GrowLabel();
            this.DefaultAccount = new System.Windows.Forms.CheckBox();
            this.ProgressAuth = new System.Windows.Forms.ProgressBar();
            this.ErrorMsg = new GrowLabel();
            this.ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ConfirmBtn = new RoundedButton();
            this.CancelBtn = new RoundedButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.PasswordTxtBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).BeginInit();
            this.CertificateLayout.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.flowLayoutPanel1.Controls.Add(this.ConnectToAccount);
            this.flowLayoutPanel1.Controls.Add(this.PasswordTxtBorder);
            this.flowLayoutPanel1.Controls.Add(this.CertificateLayout);
            this.flowLayoutPanel1.Controls.Add(this.ResetSSO);
            this.flowLayoutPanel1.Controls.Add(this.MessageLabel);
            this.flowLayoutPanel1.Controls.Add(this.DefaultAccount);
            this.flowLayoutPanel1.Controls.Add(this.ProgressAuth);
            this.flowLayoutPanel1.Controls.Add(this.ErrorMsg);
            this.flowLayoutPanel1.Controls.Add(this.ButtonPanel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ConnectToAccount
            // 
            resources.ApplyResources(this.ConnectToAccount, "ConnectToAccount");
            this.ConnectToAccount.Name = "ConnectToAccount";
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
            // 
            // PasswordTxt
            // 
            resources.ApplyResources(this.PasswordTxt, "PasswordTxt");
            this.PasswordTxt.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.PasswordTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswordTxt.Name = "PasswordTxt";
            this.PasswordTxt.TextChanged += new System.EventHandler(this.PasswordTxt_TextChanged);
            this.PasswordTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PasswordTxt_KeyPress);
            // 
            // ShowPassword
            // 
            resources.ApplyResources(this.ShowPassword, "ShowPassword");
            this.ShowPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowPassword.Image = Properties.Resources.eye;
            this.ShowPassword.Name = "ShowPassword";
            this.ShowPassword.TabStop = false;
            this.ShowPassword.Click += new System.EventHandler(this.ShowPassword_Click);
            // 
            // CertificateLayout
            // 
            resources.ApplyResources(this.CertificateLayout, "CertificateLayout");
            this.CertificateLayout.Controls.Add(this.label2);
            this.CertificateLayout.Controls.Add(this.CertificateCombo);
            this.CertificateLayout.CornerRadius = 5;
            this.CertificateLayout.CustomBackColor = System.Drawing.Color.White;
            this.CertificateLayout.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.CertificateLayout.CustomBorderThickness = 2F;
            this.CertificateLayout.Name = "CertificateLayout";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // CertificateCombo
            // 
            resources.ApplyResources(this.CertificateCombo, "CertificateCombo");
            this.CertificateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CertificateCombo.FormattingEnabled = true;
            this.CertificateCombo.Name = "CertificateCombo";
            this.CertificateCombo.SelectedIndexChanged += new System.EventHandler(this.CertificateCombo_SelectedIndexChanged);
            // 
            // ResetSSO
            // 
            resources.ApplyResources(this.ResetSSO, "ResetSSO");
            this.ResetSSO.Name = "ResetSSO";
            this.ResetSSO.UseVisualStyleBackColor = true;
            // 
            // MessageLabel
            // 
            resources.ApplyResources(this.MessageLabel, "MessageLabel");
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.UseWaitCursor = true;
            // 
            // DefaultAccount
            // 
            resources.ApplyResources(this.DefaultAccount, "DefaultAccount");
            this.DefaultAccount.Name = "DefaultAccount";
            this.DefaultAccount.UseVisualStyleBackColor = true;
            // 
            // ProgressAuth
            // 
            resources.ApplyResources(this.ProgressAuth, "ProgressAuth");
            this.ProgressAuth.Name = "ProgressAuth";
            this.ProgressAuth.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // ErrorMsg
            // 
            resources.ApplyResources(this.ErrorMsg, "ErrorMsg");
            this.ErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.ErrorMsg.Name = "ErrorMsg";
            // 
            // ButtonPanel
            // 
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Controls.Add(this.ConfirmBtn);
            this.ButtonPanel.Controls.Add(this.CancelBtn);
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // ConfirmBtn
            // 
            resources.ApplyResources(this.ConfirmBtn, "ConfirmBtn");
            this.ConfirmBtn.BackColor = System.Drawing.Color.Transparent;
            this.ConfirmBtn.ButtonColor = System.Drawing.Color.FromArgb(41, 155, 226);
            this.ConfirmBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.ConfirmBtn.ButtonColorHover = System.Drawing.Color.FromArgb(125, 190, 231);
            this.ConfirmBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConfirmBtn.ForeColor = System.Drawing.Color.White;
            this.ConfirmBtn.Name = "ConfirmBtn";
            this.ConfirmBtn.UseVisualStyleBackColor = false;
            this.ConfirmBtn.Click += new System.EventHandler(this.ConfirmBtn_Click);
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
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // SwitchAccountLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwitchAccountLogin";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.PasswordTxtBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).EndInit();
            this.CertificateLayout.ResumeLayout(false);
            this.CertificateLayout.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private GrowLabel ConnectToAccount;
        private RoundedLayoutPanel PasswordTxtBorder;
        private PlaceholderTextBox PasswordTxt;
        private System.Windows.Forms.PictureBox ShowPassword;
        private System.Windows.Forms.FlowLayoutPanel ButtonPanel;
        private RoundedButton ConfirmBtn;
        private RoundedButton CancelBtn;
        private GrowLabel ErrorMsg;
        private GrowLabel MessageLabel;
        private System.Windows.Forms.ProgressBar ProgressAuth;
        private RoundedLayoutPanel CertificateLayout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CertificateCombo;
        private System.Windows.Forms.CheckBox ResetSSO;
        private System.Windows.Forms.CheckBox DefaultAccount;
    }
}
