namespace OutlookAddinFromAPI
{
    partial class AttachmentBrowser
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
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentBrowser));
            this.AttachmentView = new System.Windows.Forms.Panel();
            this.NextcloudActions = new System.Windows.Forms.FlowLayoutPanel();
            this.SelectFileToNextcloud = new System.Windows.Forms.Label();
            this.NextcloudActionBtns = new System.Windows.Forms.FlowLayoutPanel();
            this.NextcloudUpload = new RoundedButton();
            this.NextcloudSelect = new RoundedButton();
            this.NextcloudCancel = new RoundedButton();
            this.ButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.DlAll = new RoundedButton();
            this.DownloadToNextcloud = new RoundedButton();
            this.FileTreeLayout = new System.Windows.Forms.Panel();
            this.HeaderSeparator = new System.Windows.Forms.Panel();
            this.FileTreePanel = new System.Windows.Forms.Panel();
            this.FileTreeHeaderLayout = new System.Windows.Forms.Panel();
            this.SelectAll = new RoundedCheckBox();
            this.FileSizeHeaderLabel = new System.Windows.Forms.Label();
            this.FilenameHeaderLabel = new System.Windows.Forms.Label();
            this.AttHeaderTypeIcon = new System.Windows.Forms.PictureBox();
            this.SearchLayout = new System.Windows.Forms.Panel();
            this.SearchTxtBorder = new RoundedLayoutPanel();
            this.GlassIcon = new System.Windows.Forms.PictureBox();
            this.SearchTxt = new PlaceholderTextBox();
            this.CurrentPathLayout = new System.Windows.Forms.Panel();
            this.FolderStack = new System.Windows.Forms.PictureBox();
            this.LogoPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.AttIcon = new System.Windows.Forms.PictureBox();
            this.AttachmentLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.AttachmentView.SuspendLayout();
            this.NextcloudActions.SuspendLayout();
            this.NextcloudActionBtns.SuspendLayout();
            this.ButtonLayout.SuspendLayout();
            this.FileTreeLayout.SuspendLayout();
            this.FileTreeHeaderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttHeaderTypeIcon)).BeginInit();
            this.SearchLayout.SuspendLayout();
            this.SearchTxtBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GlassIcon)).BeginInit();
            this.CurrentPathLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FolderStack)).BeginInit();
            this.LogoPanel.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // AttachmentView
            // 
            this.AttachmentView.Controls.Add(this.NextcloudActions);
            this.AttachmentView.Controls.Add(this.ButtonLayout);
            this.AttachmentView.Controls.Add(this.FileTreeLayout);
            this.AttachmentView.Controls.Add(this.SearchLayout);
            this.AttachmentView.Controls.Add(this.CurrentPathLayout);
            this.AttachmentView.Controls.Add(this.LogoPanel);
            resources.ApplyResources(this.AttachmentView, "AttachmentView");
            this.AttachmentView.Name = "AttachmentView";
            // 
            // NextcloudActions
            // 
            resources.ApplyResources(this.NextcloudActions, "NextcloudActions");
            this.NextcloudActions.Controls.Add(this.SelectFileToNextcloud);
            this.NextcloudActions.Controls.Add(this.NextcloudActionBtns);
            this.NextcloudActions.Name = "NextcloudActions";
            // 
            // SelectFileToNextcloud
            // 
            resources.ApplyResources(this.SelectFileToNextcloud, "SelectFileToNextcloud");
            this.SelectFileToNextcloud.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.SelectFileToNextcloud.Name = "SelectFileToNextcloud";
            // 
            // NextcloudActionBtns
            // 
            resources.ApplyResources(this.NextcloudActionBtns, "NextcloudActionBtns");
            this.NextcloudActionBtns.Controls.Add(this.NextcloudUpload);
            this.NextcloudActionBtns.Controls.Add(this.NextcloudSelect);
            this.NextcloudActionBtns.Controls.Add(this.NextcloudCancel);
            this.NextcloudActionBtns.Name = "NextcloudActionBtns";
            // 
            // NextcloudUpload
            // 
            resources.ApplyResources(this.NextcloudUpload, "NextcloudUpload");
            this.NextcloudUpload.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.NextcloudUpload.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.NextcloudUpload.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.NextcloudUpload.Name = "NextcloudUpload";
            this.NextcloudUpload.UseVisualStyleBackColor = true;
            // 
            // NextcloudSelect
            // 
            resources.ApplyResources(this.NextcloudSelect, "NextcloudSelect");
            this.NextcloudSelect.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.NextcloudSelect.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.NextcloudSelect.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.NextcloudSelect.Name = "NextcloudSelect";
            this.NextcloudSelect.UseVisualStyleBackColor = true;
            this.NextcloudSelect.Click += new System.EventHandler(this.NextcloudSelect_Click);
            // 
            // NextcloudCancel
            // 
            resources.ApplyResources(this.NextcloudCancel, "NextcloudCancel");
            this.NextcloudCancel.ButtonColor = System.Drawing.Color.Gray;
            this.NextcloudCancel.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.NextcloudCancel.ButtonColorHover = System.Drawing.Color.Gray;
            this.NextcloudCancel.Name = "NextcloudCancel";
            this.NextcloudCancel.UseVisualStyleBackColor = true;
            this.NextcloudCancel.Click += new System.EventHandler(this.NextcloudCancel_Click);
            // 
            // ButtonLayout
            // 
            resources.ApplyResources(this.ButtonLayout, "ButtonLayout");
            this.ButtonLayout.Controls.Add(this.DlAll);
            this.ButtonLayout.Controls.Add(this.DownloadToNextcloud);
            this.ButtonLayout.Name = "ButtonLayout";
            // 
            // DlAll
            // 
            resources.ApplyResources(this.DlAll, "DlAll");
            this.DlAll.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.DlAll.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.DlAll.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.DlAll.Name = "DlAll";
            this.DlAll.UseVisualStyleBackColor = true;
            this.DlAll.Click += new System.EventHandler(this.DlAll_Click);
            // 
            // DownloadToNextcloud
            // 
            resources.ApplyResources(this.DownloadToNextcloud, "DownloadToNextcloud");
            this.DownloadToNextcloud.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.DownloadToNextcloud.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.DownloadToNextcloud.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.DownloadToNextcloud.Name = "DownloadToNextcloud";
            this.DownloadToNextcloud.UseVisualStyleBackColor = true;
            this.DownloadToNextcloud.Click += new System.EventHandler(this.DownloadToNextcloud_Click);
            // 
            // FileTreeLayout
            // 
            this.FileTreeLayout.Controls.Add(this.HeaderSeparator);
            this.FileTreeLayout.Controls.Add(this.FileTreePanel);
            this.FileTreeLayout.Controls.Add(this.FileTreeHeaderLayout);
            resources.ApplyResources(this.FileTreeLayout, "FileTreeLayout");
            this.FileTreeLayout.Name = "FileTreeLayout";
            // 
            // HeaderSeparator
            // 
            this.HeaderSeparator.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.HeaderSeparator, "HeaderSeparator");
            this.HeaderSeparator.Name = "HeaderSeparator";
            // 
            // FileTreePanel
            // 
            resources.ApplyResources(this.FileTreePanel, "FileTreePanel");
            this.FileTreePanel.BackColor = System.Drawing.Color.White;
            this.FileTreePanel.Name = "FileTreePanel";
            // 
            // FileTreeHeaderLayout
            // 
            this.FileTreeHeaderLayout.BackColor = System.Drawing.Color.White;
            this.FileTreeHeaderLayout.Controls.Add(this.SelectAll);
            this.FileTreeHeaderLayout.Controls.Add(this.FileSizeHeaderLabel);
            this.FileTreeHeaderLayout.Controls.Add(this.FilenameHeaderLabel);
            this.FileTreeHeaderLayout.Controls.Add(this.AttHeaderTypeIcon);
            resources.ApplyResources(this.FileTreeHeaderLayout, "FileTreeHeaderLayout");
            this.FileTreeHeaderLayout.Name = "FileTreeHeaderLayout";
            // 
            // SelectAll
            // 
            resources.ApplyResources(this.SelectAll, "SelectAll");
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.UseVisualStyleBackColor = true;
            this.SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // FileSizeHeaderLabel
            // 
            resources.ApplyResources(this.FileSizeHeaderLabel, "FileSizeHeaderLabel");
            this.FileSizeHeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.FileSizeHeaderLabel.Name = "FileSizeHeaderLabel";
            // 
            // FilenameHeaderLabel
            // 
            resources.ApplyResources(this.FilenameHeaderLabel, "FilenameHeaderLabel");
            this.FilenameHeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.FilenameHeaderLabel.Name = "FilenameHeaderLabel";
            // 
            // AttHeaderTypeIcon
            // 
            this.AttHeaderTypeIcon.BackColor = System.Drawing.Color.Transparent;
            this.AttHeaderTypeIcon.Image = global::OutlookAddinFromAPI.Properties.Resources.file_outline;
            resources.ApplyResources(this.AttHeaderTypeIcon, "AttHeaderTypeIcon");
            this.AttHeaderTypeIcon.Name = "AttHeaderTypeIcon";
            this.AttHeaderTypeIcon.TabStop = false;
            // 
            // SearchLayout
            // 
            resources.ApplyResources(this.SearchLayout, "SearchLayout");
            this.SearchLayout.Controls.Add(this.SearchTxtBorder);
            this.SearchLayout.Name = "SearchLayout";
            // 
            // SearchTxtBorder
            // 
            resources.ApplyResources(this.SearchTxtBorder, "SearchTxtBorder");
            this.SearchTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.SearchTxtBorder.Controls.Add(this.GlassIcon);
            this.SearchTxtBorder.Controls.Add(this.SearchTxt);
            this.SearchTxtBorder.CornerRadius = 5;
            this.SearchTxtBorder.CustomBackColor = System.Drawing.Color.White;
            this.SearchTxtBorder.CustomBorderColor = System.Drawing.Color.Black;
            this.SearchTxtBorder.CustomBorderThickness = 1F;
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
            // CurrentPathLayout
            // 
            resources.ApplyResources(this.CurrentPathLayout, "CurrentPathLayout");
            this.CurrentPathLayout.Controls.Add(this.FolderStack);
            this.CurrentPathLayout.Name = "CurrentPathLayout";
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
            // LogoPanel
            // 
            this.LogoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(152)))), ((int)(((byte)(0)))));
            this.LogoPanel.Controls.Add(this.flowLayoutPanel2);
            this.LogoPanel.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.LogoPanel, "LogoPanel");
            this.LogoPanel.Name = "LogoPanel";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.AttIcon);
            this.flowLayoutPanel2.Controls.Add(this.AttachmentLabel);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // AttIcon
            // 
            resources.ApplyResources(this.AttIcon, "AttIcon");
            this.AttIcon.Image = global::OutlookAddinFromAPI.Properties.Resources.attachment_white;
            this.AttIcon.Name = "AttIcon";
            this.AttIcon.TabStop = false;
            // 
            // AttachmentLabel
            // 
            resources.ApplyResources(this.AttachmentLabel, "AttachmentLabel");
            this.AttachmentLabel.ForeColor = System.Drawing.Color.White;
            this.AttachmentLabel.Name = "AttachmentLabel";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // AttachmentBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.AttachmentView);
            this.Name = "AttachmentBrowser";
            this.Resize += new System.EventHandler(this.AttachmentView_Resize);
            this.AttachmentView.ResumeLayout(false);
            this.AttachmentView.PerformLayout();
            this.NextcloudActions.ResumeLayout(false);
            this.NextcloudActions.PerformLayout();
            this.NextcloudActionBtns.ResumeLayout(false);
            this.NextcloudActionBtns.PerformLayout();
            this.ButtonLayout.ResumeLayout(false);
            this.ButtonLayout.PerformLayout();
            this.FileTreeLayout.ResumeLayout(false);
            this.FileTreeHeaderLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AttHeaderTypeIcon)).EndInit();
            this.SearchLayout.ResumeLayout(false);
            this.SearchTxtBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GlassIcon)).EndInit();
            this.CurrentPathLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FolderStack)).EndInit();
            this.LogoPanel.ResumeLayout(false);
            this.LogoPanel.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel AttachmentView;
        private System.Windows.Forms.Panel LogoPanel;
        private System.Windows.Forms.Label AttachmentLabel;
        private System.Windows.Forms.Panel CurrentPathLayout;
        private System.Windows.Forms.Panel SearchLayout;
        private RoundedLayoutPanel SearchTxtBorder;
        private System.Windows.Forms.PictureBox GlassIcon;
        private PlaceholderTextBox SearchTxt;
        private System.Windows.Forms.Panel FileTreeLayout;
        private System.Windows.Forms.Panel FileTreePanel;
        private System.Windows.Forms.Panel FileTreeHeaderLayout;
        private RoundedCheckBox SelectAll;
        private System.Windows.Forms.Label FileSizeHeaderLabel;
        private System.Windows.Forms.Label FilenameHeaderLabel;
        private System.Windows.Forms.PictureBox AttHeaderTypeIcon;
        private System.Windows.Forms.FlowLayoutPanel ButtonLayout;
        private RoundedButton DlAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.PictureBox AttIcon;
        public System.Windows.Forms.PictureBox FolderStack;
        private System.Windows.Forms.Panel HeaderSeparator;
        public RoundedButton DownloadToNextcloud;
        private System.Windows.Forms.FlowLayoutPanel NextcloudActionBtns;
        private RoundedButton NextcloudUpload;
        private RoundedButton NextcloudSelect;
        public RoundedButton NextcloudCancel;
        private System.Windows.Forms.FlowLayoutPanel NextcloudActions;
        private System.Windows.Forms.Label SelectFileToNextcloud;
    }
}
