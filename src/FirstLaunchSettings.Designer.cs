namespace OutlookAddinFromAPI
{
    partial class FirstLaunchSettings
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstLaunchSettings));
            this.Logo = new System.Windows.Forms.PictureBox();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.NeverRB = new System.Windows.Forms.RadioButton();
            this.AttachRB = new System.Windows.Forms.RadioButton();
            this.AlwaysRB = new System.Windows.Forms.RadioButton();
            this.LaterLabel = new System.Windows.Forms.Label();
            this.OKBtn = new OutlookAddinFromAPI.RoundedButton();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // Logo
            // 
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Image = global::OutlookAddinFromAPI.Properties.Resources.logo_bluefiles_300x77;
            this.Logo.Name = "Logo";
            this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Logo.TabStop = false;
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.Name = "TitleLabel";
            // 
            // InfoLabel
            // 
            resources.ApplyResources(this.InfoLabel, "InfoLabel");
            this.InfoLabel.Name = "InfoLabel";
            // 
            // NeverRB
            // 
            resources.ApplyResources(this.NeverRB, "NeverRB");
            this.NeverRB.Name = "NeverRB";
            this.NeverRB.UseVisualStyleBackColor = true;
            // 
            // AttachRB
            // 
            resources.ApplyResources(this.AttachRB, "AttachRB");
            this.AttachRB.Name = "AttachRB";
            this.AttachRB.UseVisualStyleBackColor = true;
            // 
            // AlwaysRB
            // 
            resources.ApplyResources(this.AlwaysRB, "AlwaysRB");
            this.AlwaysRB.Name = "AlwaysRB";
            this.AlwaysRB.UseVisualStyleBackColor = true;
            // 
            // LaterLabel
            // 
            resources.ApplyResources(this.LaterLabel, "LaterLabel");
            this.LaterLabel.ForeColor = System.Drawing.Color.DimGray;
            this.LaterLabel.Name = "LaterLabel";
            // 
            // OKBtn
            // 
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.OKBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.OKBtn.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.OKBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKBtn.ForeColor = System.Drawing.Color.White;
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.UseVisualStyleBackColor = false;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // FirstLaunchSettings
            // 
            this.AcceptButton = this.OKBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.Logo);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.NeverRB);
            this.Controls.Add(this.AttachRB);
            this.Controls.Add(this.AlwaysRB);
            this.Controls.Add(this.LaterLabel);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstLaunchSettings";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox Logo;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.RadioButton NeverRB;
        private System.Windows.Forms.RadioButton AttachRB;
        private System.Windows.Forms.RadioButton AlwaysRB;
        private System.Windows.Forms.Label LaterLabel;
        private RoundedButton OKBtn;
    }
}
