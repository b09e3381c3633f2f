namespace OutlookAddinFromAPI
{
    partial class BlueFilesReplyPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueFilesReplyPanel));
            this.GlobalLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.MandatoryRecipients = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.PasswordWarn = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.ShowPassword = new System.Windows.Forms.PictureBox();
            this.NoBPWarnLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.CantAddNoBP = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DetachReply = new OutlookAddinFromAPI.RoundedButton();
            this.GlobalLayout.SuspendLayout();
            this.MandatoryRecipients.SuspendLayout();
            this.PasswordWarn.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).BeginInit();
            this.NoBPWarnLayout.SuspendLayout();
            this.CantAddNoBP.SuspendLayout();
            this.SuspendLayout();
            // 
            // GlobalLayout
            // 
            resources.ApplyResources(this.GlobalLayout, "GlobalLayout");
            this.GlobalLayout.BackColor = System.Drawing.Color.White;
            this.GlobalLayout.Controls.Add(this.MandatoryRecipients);
            this.GlobalLayout.Controls.Add(this.PasswordWarn);
            this.GlobalLayout.Controls.Add(this.NoBPWarnLayout);
            this.GlobalLayout.Controls.Add(this.DetachReply);
            this.GlobalLayout.Name = "GlobalLayout";
            this.GlobalLayout.SizeChanged += new System.EventHandler(this.GlobalLayout_SizeChanged);
            // 
            // MandatoryRecipients
            // 
            resources.ApplyResources(this.MandatoryRecipients, "MandatoryRecipients");
            this.MandatoryRecipients.BackColor = System.Drawing.Color.White;
            this.MandatoryRecipients.Controls.Add(this.label2);
            this.MandatoryRecipients.Name = "MandatoryRecipients";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // PasswordWarn
            // 
            resources.ApplyResources(this.PasswordWarn, "PasswordWarn");
            this.PasswordWarn.Controls.Add(this.label1);
            this.PasswordWarn.Controls.Add(this.flowLayoutPanel2);
            this.PasswordWarn.Name = "PasswordWarn";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.label1.Name = "label1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.PasswordLabel);
            this.flowLayoutPanel2.Controls.Add(this.ShowPassword);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.BackColor = System.Drawing.Color.Black;
            this.PasswordLabel.ForeColor = System.Drawing.Color.Lime;
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // ShowPassword
            // 
            resources.ApplyResources(this.ShowPassword, "ShowPassword");
            this.ShowPassword.Image = global::OutlookAddinFromAPI.Properties.Resources.eye;
            this.ShowPassword.Name = "ShowPassword";
            this.ShowPassword.TabStop = false;
            this.ShowPassword.Click += new System.EventHandler(this.ShowPassword_Click);
            // 
            // NoBPWarnLayout
            // 
            resources.ApplyResources(this.NoBPWarnLayout, "NoBPWarnLayout");
            this.NoBPWarnLayout.Controls.Add(this.CantAddNoBP);
            this.NoBPWarnLayout.Name = "NoBPWarnLayout";
            // 
            // CantAddNoBP
            // 
            resources.ApplyResources(this.CantAddNoBP, "CantAddNoBP");
            this.CantAddNoBP.Controls.Add(this.label3);
            this.CantAddNoBP.Controls.Add(this.label4);
            this.CantAddNoBP.Name = "CantAddNoBP";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.SteelBlue;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.SteelBlue;
            this.label4.Name = "label4";
            // 
            // DetachReply
            // 
            resources.ApplyResources(this.DetachReply, "DetachReply");
            this.DetachReply.ButtonColor = System.Drawing.Color.FromArgb(41, 155, 226);
            this.DetachReply.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.DetachReply.ButtonColorHover = System.Drawing.Color.FromArgb(125, 190, 231);
            this.DetachReply.Name = "DetachReply";
            this.DetachReply.UseVisualStyleBackColor = true;
            this.DetachReply.Click += new System.EventHandler(this.DetachReply_Click);
            // 
            // BlueFilesReplyPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.GlobalLayout);
            this.Name = "BlueFilesReplyPanel";
            this.GlobalLayout.ResumeLayout(false);
            this.GlobalLayout.PerformLayout();
            this.MandatoryRecipients.ResumeLayout(false);
            this.MandatoryRecipients.PerformLayout();
            this.PasswordWarn.ResumeLayout(false);
            this.PasswordWarn.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowPassword)).EndInit();
            this.NoBPWarnLayout.ResumeLayout(false);
            this.NoBPWarnLayout.PerformLayout();
            this.CantAddNoBP.ResumeLayout(false);
            this.CantAddNoBP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel PasswordWarn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.FlowLayoutPanel CantAddNoBP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox ShowPassword;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label4;
        private RoundedButton DetachReply;
        private System.Windows.Forms.FlowLayoutPanel NoBPWarnLayout;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel MandatoryRecipients;
        private System.Windows.Forms.FlowLayoutPanel GlobalLayout;
    }
}
