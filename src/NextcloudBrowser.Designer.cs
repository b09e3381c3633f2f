namespace OutlookAddinFromAPI
{
    partial class NextcloudBrowser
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NextcloudBrowser));
            this.NextcloudBrowserPanel = new System.Windows.Forms.Panel();
            this.LogoPanel = new System.Windows.Forms.Panel();
            this.NextcloudIcon = new System.Windows.Forms.PictureBox();
            this.NexcloudLabel = new System.Windows.Forms.Label();
            this.ProgressLoader = new OutlookAddinFromAPI.Components.CircularProgress();
            this.CurrentPathLayout = new System.Windows.Forms.Panel();
            this.entryPathSegment1 = new OutlookAddinFromAPI.EntryPathSegment();
            this.FolderStack = new System.Windows.Forms.PictureBox();
            this.SearchLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.SearchTxtBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.GlassIcon = new System.Windows.Forms.PictureBox();
            this.SearchTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.CreateDir = new System.Windows.Forms.PictureBox();
            this.CreateDirNameBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.CreateDirName = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.CreateDirConfirm = new System.Windows.Forms.PictureBox();
            this.CreateDirCancel = new System.Windows.Forms.PictureBox();
            this.FileTreeLayout = new System.Windows.Forms.Panel();
            this.HeaderSeparator = new System.Windows.Forms.Panel();
            this.FileTreeHeaderLayout = new System.Windows.Forms.Panel();
            this.SelectAll = new OutlookAddinFromAPI.RoundedCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FilenameHeaderLabel = new System.Windows.Forms.Label();
            this.FileSizeHeaderLabel = new System.Windows.Forms.Label();
            this.NoFileLayout = new System.Windows.Forms.Panel();
            this.GrayLine1 = new System.Windows.Forms.Panel();
            this.NoFileLabel = new System.Windows.Forms.Label();
            this.GrayLine2 = new System.Windows.Forms.Panel();
            this.FileTreePanel = new System.Windows.Forms.Panel();
            this.ButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.AddBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CloseBtn = new OutlookAddinFromAPI.RoundedButton();
            this.SaveHere = new OutlookAddinFromAPI.RoundedButton();
            this.Cancel = new OutlookAddinFromAPI.RoundedButton();
            this.NextcloudBrowserPanel.SuspendLayout();
            this.LogoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NextcloudIcon)).BeginInit();
            this.CurrentPathLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderStack)).BeginInit();
            this.SearchLayout.SuspendLayout();
            this.SearchTxtBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GlassIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDir)).BeginInit();
            this.CreateDirNameBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDirConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDirCancel)).BeginInit();
            this.FileTreeLayout.SuspendLayout();
            this.FileTreeHeaderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.NoFileLayout.SuspendLayout();
            this.ButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // NextcloudBrowserPanel
            // 
            this.NextcloudBrowserPanel.Controls.Add(this.LogoPanel);
            this.NextcloudBrowserPanel.Controls.Add(this.ProgressLoader);
            this.NextcloudBrowserPanel.Controls.Add(this.CurrentPathLayout);
            this.NextcloudBrowserPanel.Controls.Add(this.SearchLayout);
            this.NextcloudBrowserPanel.Controls.Add(this.FileTreeLayout);
            this.NextcloudBrowserPanel.Controls.Add(this.ButtonLayout);
            resources.ApplyResources(this.NextcloudBrowserPanel, "NextcloudBrowserPanel");
            this.NextcloudBrowserPanel.Name = "NextcloudBrowserPanel";
            // 
            // LogoPanel
            // 
            this.LogoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(201)))));
            this.LogoPanel.Controls.Add(this.NextcloudIcon);
            this.LogoPanel.Controls.Add(this.NexcloudLabel);
            resources.ApplyResources(this.LogoPanel, "LogoPanel");
            this.LogoPanel.Name = "LogoPanel";
            // 
            // NextcloudIcon
            // 
            resources.ApplyResources(this.NextcloudIcon, "NextcloudIcon");
            this.NextcloudIcon.Image = global::OutlookAddinFromAPI.Properties.Resources.nextcloud_logo;
            this.NextcloudIcon.Name = "NextcloudIcon";
            this.NextcloudIcon.TabStop = false;
            // 
            // NexcloudLabel
            // 
            resources.ApplyResources(this.NexcloudLabel, "NexcloudLabel");
            this.NexcloudLabel.ForeColor = System.Drawing.Color.White;
            this.NexcloudLabel.Name = "NexcloudLabel";
            // 
            // ProgressLoader
            // 
            this.ProgressLoader.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Liner;
            this.ProgressLoader.AnimationSpeed = 500;
            this.ProgressLoader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ProgressLoader, "ProgressLoader");
            this.ProgressLoader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ProgressLoader.InnerColor = System.Drawing.Color.White;
            this.ProgressLoader.InnerMargin = 2;
            this.ProgressLoader.InnerWidth = -1;
            this.ProgressLoader.MarqueeAnimationSpeed = 2000;
            this.ProgressLoader.Name = "ProgressLoader";
            this.ProgressLoader.OuterColor = System.Drawing.Color.White;
            this.ProgressLoader.OuterMargin = -25;
            this.ProgressLoader.OuterWidth = 26;
            this.ProgressLoader.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(200)))));
            this.ProgressLoader.ProgressWidth = 16;
            this.ProgressLoader.SecondaryFont = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.ProgressLoader.StartAngle = 270;
            this.ProgressLoader.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressLoader.SubscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.ProgressLoader.SubscriptMargin = new System.Windows.Forms.Padding(10, -35, 0, 0);
            this.ProgressLoader.SubscriptText = ".23";
            this.ProgressLoader.SuperscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.ProgressLoader.SuperscriptMargin = new System.Windows.Forms.Padding(10, 35, 0, 0);
            this.ProgressLoader.SuperscriptText = "°C";
            this.ProgressLoader.TextMargin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.ProgressLoader.Value = 68;
            // 
            // CurrentPathLayout
            // 
            this.CurrentPathLayout.Controls.Add(this.entryPathSegment1);
            this.CurrentPathLayout.Controls.Add(this.FolderStack);
            resources.ApplyResources(this.CurrentPathLayout, "CurrentPathLayout");
            this.CurrentPathLayout.Name = "CurrentPathLayout";
            // 
            // entryPathSegment1
            // 
            resources.ApplyResources(this.entryPathSegment1, "entryPathSegment1");
            this.entryPathSegment1.BackColor = System.Drawing.Color.Transparent;
            this.entryPathSegment1.Name = "entryPathSegment1";
            this.entryPathSegment1.OpenDirEntry += new OutlookAddinFromAPI.EntryPathSegment.OpenDirEntryHandler(this.OpenDirEntry);
            // 
            // FolderStack
            // 
            this.FolderStack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FolderStack.Image = global::OutlookAddinFromAPI.Properties.Resources.folder_settings;
            resources.ApplyResources(this.FolderStack, "FolderStack");
            this.FolderStack.Name = "FolderStack";
            this.FolderStack.TabStop = false;
            this.FolderStack.Click += new System.EventHandler(this.FolderStack_Click);
            // 
            // SearchLayout
            // 
            resources.ApplyResources(this.SearchLayout, "SearchLayout");
            this.SearchLayout.Controls.Add(this.SearchTxtBorder);
            this.SearchLayout.Controls.Add(this.CreateDir);
            this.SearchLayout.Controls.Add(this.CreateDirNameBorder);
            this.SearchLayout.Controls.Add(this.CreateDirConfirm);
            this.SearchLayout.Controls.Add(this.CreateDirCancel);
            this.SearchLayout.Name = "SearchLayout";
            // 
            // SearchTxtBorder
            // 
            this.SearchTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.SearchTxtBorder.Controls.Add(this.GlassIcon);
            this.SearchTxtBorder.Controls.Add(this.SearchTxt);
            this.SearchTxtBorder.CornerRadius = 5;
            this.SearchTxtBorder.CustomBackColor = System.Drawing.Color.White;
            this.SearchTxtBorder.CustomBorderColor = System.Drawing.Color.Black;
            this.SearchTxtBorder.CustomBorderThickness = 1F;
            resources.ApplyResources(this.SearchTxtBorder, "SearchTxtBorder");
            this.SearchTxtBorder.Name = "SearchTxtBorder";
            // 
            // GlassIcon
            // 
            this.GlassIcon.Image = global::OutlookAddinFromAPI.Properties.Resources.magnify;
            resources.ApplyResources(this.GlassIcon, "GlassIcon");
            this.GlassIcon.Name = "GlassIcon";
            this.GlassIcon.TabStop = false;
            // 
            // SearchTxt
            // 
            this.SearchTxt.BackColor = System.Drawing.Color.White;
            this.SearchTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.SearchTxt, "SearchTxt");
            this.SearchTxt.Name = "SearchTxt";
            this.SearchTxt.TextChanged += new System.EventHandler(this.SearchTxt_TextChanged);
            // 
            // CreateDir
            // 
            resources.ApplyResources(this.CreateDir, "CreateDir");
            this.CreateDir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CreateDir.Image = global::OutlookAddinFromAPI.Properties.Resources.folder_plus;
            this.CreateDir.Name = "CreateDir";
            this.CreateDir.TabStop = false;
            this.CreateDir.Click += new System.EventHandler(this.CreateDir_Click);
            // 
            // CreateDirNameBorder
            // 
            this.CreateDirNameBorder.BackColor = System.Drawing.Color.Transparent;
            this.CreateDirNameBorder.Controls.Add(this.CreateDirName);
            this.CreateDirNameBorder.CornerRadius = 5;
            this.CreateDirNameBorder.CustomBackColor = System.Drawing.Color.White;
            this.CreateDirNameBorder.CustomBorderColor = System.Drawing.Color.Black;
            this.CreateDirNameBorder.CustomBorderThickness = 1F;
            resources.ApplyResources(this.CreateDirNameBorder, "CreateDirNameBorder");
            this.CreateDirNameBorder.Name = "CreateDirNameBorder";
            // 
            // CreateDirName
            // 
            this.CreateDirName.BackColor = System.Drawing.Color.White;
            this.CreateDirName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.CreateDirName, "CreateDirName");
            this.CreateDirName.Name = "CreateDirName";
            // 
            // CreateDirConfirm
            // 
            resources.ApplyResources(this.CreateDirConfirm, "CreateDirConfirm");
            this.CreateDirConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CreateDirConfirm.Image = global::OutlookAddinFromAPI.Properties.Resources.check_circle_outline;
            this.CreateDirConfirm.Name = "CreateDirConfirm";
            this.CreateDirConfirm.TabStop = false;
            this.CreateDirConfirm.Click += new System.EventHandler(this.CreateDirConfirm_Click);
            // 
            // CreateDirCancel
            // 
            resources.ApplyResources(this.CreateDirCancel, "CreateDirCancel");
            this.CreateDirCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CreateDirCancel.Image = global::OutlookAddinFromAPI.Properties.Resources.close_circle_outline;
            this.CreateDirCancel.Name = "CreateDirCancel";
            this.CreateDirCancel.TabStop = false;
            this.CreateDirCancel.Click += new System.EventHandler(this.CreateDirCancel_Click);
            // 
            // FileTreeLayout
            // 
            resources.ApplyResources(this.FileTreeLayout, "FileTreeLayout");
            this.FileTreeLayout.BackColor = System.Drawing.Color.Transparent;
            this.FileTreeLayout.Controls.Add(this.HeaderSeparator);
            this.FileTreeLayout.Controls.Add(this.FileTreeHeaderLayout);
            this.FileTreeLayout.Controls.Add(this.NoFileLayout);
            this.FileTreeLayout.Controls.Add(this.FileTreePanel);
            this.FileTreeLayout.Name = "FileTreeLayout";
            // 
            // HeaderSeparator
            // 
            this.HeaderSeparator.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.HeaderSeparator, "HeaderSeparator");
            this.HeaderSeparator.Name = "HeaderSeparator";
            // 
            // FileTreeHeaderLayout
            // 
            resources.ApplyResources(this.FileTreeHeaderLayout, "FileTreeHeaderLayout");
            this.FileTreeHeaderLayout.BackColor = System.Drawing.Color.Transparent;
            this.FileTreeHeaderLayout.Controls.Add(this.SelectAll);
            this.FileTreeHeaderLayout.Controls.Add(this.pictureBox1);
            this.FileTreeHeaderLayout.Controls.Add(this.FilenameHeaderLabel);
            this.FileTreeHeaderLayout.Controls.Add(this.FileSizeHeaderLabel);
            this.FileTreeHeaderLayout.Name = "FileTreeHeaderLayout";
            // 
            // SelectAll
            // 
            resources.ApplyResources(this.SelectAll, "SelectAll");
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.UseVisualStyleBackColor = true;
            this.SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::OutlookAddinFromAPI.Properties.Resources.file_outline;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FilenameHeaderLabel
            // 
            resources.ApplyResources(this.FilenameHeaderLabel, "FilenameHeaderLabel");
            this.FilenameHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.FilenameHeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.FilenameHeaderLabel.Name = "FilenameHeaderLabel";
            // 
            // FileSizeHeaderLabel
            // 
            resources.ApplyResources(this.FileSizeHeaderLabel, "FileSizeHeaderLabel");
            this.FileSizeHeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.FileSizeHeaderLabel.Name = "FileSizeHeaderLabel";
            // 
            // NoFileLayout
            // 
            resources.ApplyResources(this.NoFileLayout, "NoFileLayout");
            this.NoFileLayout.Controls.Add(this.GrayLine1);
            this.NoFileLayout.Controls.Add(this.NoFileLabel);
            this.NoFileLayout.Controls.Add(this.GrayLine2);
            this.NoFileLayout.Name = "NoFileLayout";
            // 
            // GrayLine1
            // 
            resources.ApplyResources(this.GrayLine1, "GrayLine1");
            this.GrayLine1.BackColor = System.Drawing.Color.DarkGray;
            this.GrayLine1.Name = "GrayLine1";
            // 
            // NoFileLabel
            // 
            resources.ApplyResources(this.NoFileLabel, "NoFileLabel");
            this.NoFileLabel.ForeColor = System.Drawing.Color.DimGray;
            this.NoFileLabel.Name = "NoFileLabel";
            // 
            // GrayLine2
            // 
            resources.ApplyResources(this.GrayLine2, "GrayLine2");
            this.GrayLine2.BackColor = System.Drawing.Color.DarkGray;
            this.GrayLine2.Name = "GrayLine2";
            // 
            // FileTreePanel
            // 
            resources.ApplyResources(this.FileTreePanel, "FileTreePanel");
            this.FileTreePanel.BackColor = System.Drawing.Color.Transparent;
            this.FileTreePanel.Name = "FileTreePanel";
            // 
            // ButtonLayout
            // 
            resources.ApplyResources(this.ButtonLayout, "ButtonLayout");
            this.ButtonLayout.Controls.Add(this.AddBtn);
            this.ButtonLayout.Controls.Add(this.CloseBtn);
            this.ButtonLayout.Controls.Add(this.SaveHere);
            this.ButtonLayout.Controls.Add(this.Cancel);
            this.ButtonLayout.Name = "ButtonLayout";
            // 
            // AddBtn
            // 
            resources.ApplyResources(this.AddBtn, "AddBtn");
            this.AddBtn.BackColor = System.Drawing.Color.Transparent;
            this.AddBtn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.AddBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.AddBtn.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.AddBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddBtn.ForeColor = System.Drawing.Color.White;
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.UseVisualStyleBackColor = false;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // CloseBtn
            // 
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.BackColor = System.Drawing.Color.Transparent;
            this.CloseBtn.ButtonColor = System.Drawing.Color.Gray;
            this.CloseBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.CloseBtn.ButtonColorHover = System.Drawing.Color.DarkGray;
            this.CloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.UseVisualStyleBackColor = false;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // SaveHere
            // 
            resources.ApplyResources(this.SaveHere, "SaveHere");
            this.SaveHere.BackColor = System.Drawing.Color.Transparent;
            this.SaveHere.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.SaveHere.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.SaveHere.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.SaveHere.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SaveHere.ForeColor = System.Drawing.Color.White;
            this.SaveHere.Name = "SaveHere";
            this.SaveHere.UseVisualStyleBackColor = false;
            this.SaveHere.Click += new System.EventHandler(this.SaveHere_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.BackColor = System.Drawing.Color.Transparent;
            this.Cancel.ButtonColor = System.Drawing.Color.Gray;
            this.Cancel.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.Cancel.ButtonColorHover = System.Drawing.Color.DarkGray;
            this.Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // NextcloudBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.NextcloudBrowserPanel);
            this.Name = "NextcloudBrowser";
            this.Load += new System.EventHandler(this.NextcloudBrowser_Load);
            this.Resize += new System.EventHandler(this.NextcloudBrowser_Resize);
            this.NextcloudBrowserPanel.ResumeLayout(false);
            this.NextcloudBrowserPanel.PerformLayout();
            this.LogoPanel.ResumeLayout(false);
            this.LogoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NextcloudIcon)).EndInit();
            this.CurrentPathLayout.ResumeLayout(false);
            this.CurrentPathLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderStack)).EndInit();
            this.SearchLayout.ResumeLayout(false);
            this.SearchTxtBorder.ResumeLayout(false);
            this.SearchTxtBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GlassIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDir)).EndInit();
            this.CreateDirNameBorder.ResumeLayout(false);
            this.CreateDirNameBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDirConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDirCancel)).EndInit();
            this.FileTreeLayout.ResumeLayout(false);
            this.FileTreeHeaderLayout.ResumeLayout(false);
            this.FileTreeHeaderLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.NoFileLayout.ResumeLayout(false);
            this.NoFileLayout.PerformLayout();
            this.ButtonLayout.ResumeLayout(false);
            this.ButtonLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel NextcloudBrowserPanel;
        private System.Windows.Forms.Panel CurrentPathLayout;
        private System.Windows.Forms.FlowLayoutPanel SearchLayout;
        private System.Windows.Forms.Panel FileTreeLayout;
        private System.Windows.Forms.FlowLayoutPanel ButtonLayout;
        private RoundedLayoutPanel SearchTxtBorder;
        private PlaceholderTextBox SearchTxt;
        private RoundedButton CloseBtn;
        private RoundedButton AddBtn;
        private System.Windows.Forms.PictureBox GlassIcon;
        private System.Windows.Forms.Panel FileTreeHeaderLayout;
        private System.Windows.Forms.Label FilenameHeaderLabel;
        private System.Windows.Forms.Label FileSizeHeaderLabel;
        private System.Windows.Forms.Panel NoFileLayout;
        private System.Windows.Forms.Panel FileTreePanel;
        private System.Windows.Forms.Label NoFileLabel;
        private System.Windows.Forms.Panel GrayLine1;
        private System.Windows.Forms.Panel GrayLine2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private RoundedCheckBox SelectAll;
        private Components.CircularProgress ProgressLoader;
        private System.Windows.Forms.Panel LogoPanel;
        private System.Windows.Forms.PictureBox NextcloudIcon;
        private System.Windows.Forms.Label NexcloudLabel;
        public System.Windows.Forms.PictureBox FolderStack;
        private EntryPathSegment entryPathSegment1;
        private System.Windows.Forms.Panel HeaderSeparator;
        private RoundedButton SaveHere;
        private RoundedButton Cancel;
        private System.Windows.Forms.PictureBox CreateDir;
        private RoundedLayoutPanel CreateDirNameBorder;
        private PlaceholderTextBox CreateDirName;
        private System.Windows.Forms.PictureBox CreateDirConfirm;
        private System.Windows.Forms.PictureBox CreateDirCancel;
    }
}
