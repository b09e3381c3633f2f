namespace OutlookAddinFromAPI
{
    partial class BlueFilesEntry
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueFilesEntry));
            this.Icon = new System.Windows.Forms.PictureBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ActionBtn = new System.Windows.Forms.PictureBox();
            this.EntryPanel = new System.Windows.Forms.Panel();
            this.NotDownloadable = new System.Windows.Forms.Label();
            this.FingerprintPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SHALabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Fingerprint = new System.Windows.Forms.Label();
            this.copyFingerprint = new System.Windows.Forms.PictureBox();
            this.CancelBtn = new System.Windows.Forms.PictureBox();
            this.OpenImage = new System.Windows.Forms.PictureBox();
            this.SelectCB = new RoundedCheckBox();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.Separator = new System.Windows.Forms.Panel();
            this.progress = new ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionBtn)).BeginInit();
            this.EntryPanel.SuspendLayout();
            this.FingerprintPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copyFingerprint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenImage)).BeginInit();
            this.SuspendLayout();
            // 
            // Icon
            // 
            this.Icon.BackColor = System.Drawing.Color.Transparent;
            this.Icon.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.Icon, "Icon");
            this.Icon.Name = "Icon";
            this.Icon.TabStop = false;
            this.Icon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CustomMouseClick);
            this.Icon.MouseEnter += new System.EventHandler(this.CustomMouseEnter);
            this.Icon.MouseLeave += new System.EventHandler(this.CustomMouseLeave);
            // 
            // NameLabel
            // 
            this.NameLabel.AutoEllipsis = true;
            this.NameLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CustomMouseClick);
            this.NameLabel.MouseEnter += new System.EventHandler(this.CustomMouseEnter);
            this.NameLabel.MouseLeave += new System.EventHandler(this.CustomMouseLeave);
            // 
            // ActionBtn
            // 
            this.ActionBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ActionBtn.Image = global::OutlookAddinFromAPI.Properties.Resources.download;
            resources.ApplyResources(this.ActionBtn, "ActionBtn");
            this.ActionBtn.Name = "ActionBtn";
            this.ActionBtn.TabStop = false;
            this.ActionBtn.Click += new System.EventHandler(this.ActionBtn_Click);
            this.ActionBtn.MouseEnter += new System.EventHandler(this.CustomMouseEnter);
            this.ActionBtn.MouseLeave += new System.EventHandler(this.CustomMouseLeave);
            // 
            // EntryPanel
            // 
            resources.ApplyResources(this.EntryPanel, "EntryPanel");
            this.EntryPanel.BackColor = System.Drawing.Color.Transparent;
            this.EntryPanel.Controls.Add(this.NotDownloadable);
            this.EntryPanel.Controls.Add(this.FingerprintPanel);
            this.EntryPanel.Controls.Add(this.CancelBtn);
            this.EntryPanel.Controls.Add(this.OpenImage);
            this.EntryPanel.Controls.Add(this.SelectCB);
            this.EntryPanel.Controls.Add(this.ActionBtn);
            this.EntryPanel.Controls.Add(this.NameLabel);
            this.EntryPanel.Controls.Add(this.Icon);
            this.EntryPanel.Controls.Add(this.SizeLabel);
            this.EntryPanel.Name = "EntryPanel";
            // 
            // NotDownloadable
            // 
            resources.ApplyResources(this.NotDownloadable, "NotDownloadable");
            this.NotDownloadable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.NotDownloadable.Name = "NotDownloadable";
            // 
            // FingerprintPanel
            // 
            resources.ApplyResources(this.FingerprintPanel, "FingerprintPanel");
            this.FingerprintPanel.Controls.Add(this.SHALabel);
            this.FingerprintPanel.Controls.Add(this.flowLayoutPanel1);
            this.FingerprintPanel.Controls.Add(this.copyFingerprint);
            this.FingerprintPanel.Name = "FingerprintPanel";
            // 
            // SHALabel
            // 
            resources.ApplyResources(this.SHALabel, "SHALabel");
            this.SHALabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SHALabel.Name = "SHALabel";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.Fingerprint);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // Fingerprint
            // 
            resources.ApplyResources(this.Fingerprint, "Fingerprint");
            this.Fingerprint.AutoEllipsis = true;
            this.Fingerprint.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Fingerprint.Name = "Fingerprint";
            // 
            // copyFingerprint
            // 
            this.copyFingerprint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.copyFingerprint.Image = global::OutlookAddinFromAPI.Properties.Resources.copy;
            resources.ApplyResources(this.copyFingerprint, "copyFingerprint");
            this.copyFingerprint.Name = "copyFingerprint";
            this.copyFingerprint.TabStop = false;
            this.copyFingerprint.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelBtn.Image = global::OutlookAddinFromAPI.Properties.Resources.close_circle_outline_red;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabStop = false;
            this.CancelBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CancelBtn_MouseClick);
            // 
            // OpenImage
            // 
            this.OpenImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OpenImage.Image = global::OutlookAddinFromAPI.Properties.Resources.folder_download;
            resources.ApplyResources(this.OpenImage, "OpenImage");
            this.OpenImage.Name = "OpenImage";
            this.OpenImage.TabStop = false;
            this.OpenImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OpenImage_MouseClick);
            // 
            // SelectCB
            // 
            resources.ApplyResources(this.SelectCB, "SelectCB");
            this.SelectCB.Name = "SelectCB";
            this.SelectCB.UseVisualStyleBackColor = true;
            this.SelectCB.Click += new System.EventHandler(this.SelectCB_Click);
            // 
            // SizeLabel
            // 
            this.SizeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.SizeLabel, "SizeLabel");
            this.SizeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CustomMouseClick);
            this.SizeLabel.MouseEnter += new System.EventHandler(this.CustomMouseEnter);
            this.SizeLabel.MouseLeave += new System.EventHandler(this.CustomMouseLeave);
            // 
            // Separator
            // 
            this.Separator.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.Separator, "Separator");
            this.Separator.Name = "Separator";
            // 
            // progress
            // 
            resources.ApplyResources(this.progress, "progress");
            this.progress.Maximum = 1000;
            this.progress.Name = "progress";
            // 
            // BlueFilesEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.progress);
            this.Controls.Add(this.Separator);
            this.Controls.Add(this.EntryPanel);
            this.Name = "BlueFilesEntry";
            ((System.ComponentModel.ISupportInitialize)(this.Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActionBtn)).EndInit();
            this.EntryPanel.ResumeLayout(false);
            this.EntryPanel.PerformLayout();
            this.FingerprintPanel.ResumeLayout(false);
            this.FingerprintPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.copyFingerprint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpenImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox Icon;
        public System.Windows.Forms.Label NameLabel;
        public System.Windows.Forms.PictureBox ActionBtn;
        public System.Windows.Forms.Panel EntryPanel;
        public RoundedCheckBox SelectCB;
        public System.Windows.Forms.Panel Separator;
        public System.Windows.Forms.PictureBox OpenImage;
        public System.Windows.Forms.Label SizeLabel;
        public ProgressBar progress;
        public System.Windows.Forms.PictureBox CancelBtn;
        public System.Windows.Forms.FlowLayoutPanel FingerprintPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.Label Fingerprint;
        public System.Windows.Forms.Label SHALabel;
        public System.Windows.Forms.PictureBox copyFingerprint;
        public System.Windows.Forms.Label NotDownloadable;
    }
}
