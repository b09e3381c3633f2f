namespace OutlookAddinFromAPI
{
    partial class AskPassword
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskPassword));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.growLabel1 = new OutlookAddinFromAPI.GrowLabel();
            this.PasswordTxtBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.PasswordTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.ShowPassword = new System.Windows.Forms.PictureBox();
            this.ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ConfirmBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CancelBtn = new OutlookAddinFromAPI.RoundedButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.PasswordTxtBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
            this.flowLayoutPanel1.Controls.Add(this.growLabel1);
            this.flowLayoutPanel1.Controls.Add(this.PasswordTxtBorder);
            this.flowLayoutPanel1.Controls.Add(this.ButtonPanel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // growLabel1
            // 
            resources.ApplyResources(this.growLabel1, "growLabel1");
            this.growLabel1.Name = "growLabel1";
            // 
            // PasswordTxtBorder
            // 
            resources.ApplyResources(this.PasswordTxtBorder, "PasswordTxtBorder");
            this.PasswordTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.PasswordTxtBorder.Controls.Add(this.PasswordTxt);
            this.PasswordTxtBorder.Controls.Add(this.ShowPassword);
            this.PasswordTxtBorder.CornerRadius = 5;
            this.PasswordTxtBorder.CustomBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(240)))), ((int)(((byte)(254)))));
            this.PasswordTxtBorder.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.PasswordTxtBorder.CustomBorderThickness = 2F;
            this.PasswordTxtBorder.Name = "PasswordTxtBorder";
            // 
            // PasswordTxt
            // 
            resources.ApplyResources(this.PasswordTxt, "PasswordTxt");
            this.PasswordTxt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(240)))), ((int)(((byte)(254)))));
            this.PasswordTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswordTxt.Name = "PasswordTxt";
            this.PasswordTxt.TextChanged += new System.EventHandler(this.PasswordTxt_TextChanged);
            // 
            // ShowPassword
            // 
            resources.ApplyResources(this.ShowPassword, "ShowPassword");
            this.ShowPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowPassword.Image = global::OutlookAddinFromAPI.Properties.Resources.eye;
            this.ShowPassword.Name = "ShowPassword";
            this.ShowPassword.TabStop = false;
            this.ShowPassword.Click += new System.EventHandler(this.ShowPassword_Click);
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
            this.ConfirmBtn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.ConfirmBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.ConfirmBtn.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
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
            // AskPassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskPassword";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.PasswordTxtBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel ButtonPanel;
        private RoundedButton ConfirmBtn;
        private RoundedButton CancelBtn;
        private PlaceholderTextBox PasswordTxt;
        private RoundedLayoutPanel PasswordTxtBorder;
        private System.Windows.Forms.PictureBox ShowPassword;
        private GrowLabel growLabel1;
    }
}
