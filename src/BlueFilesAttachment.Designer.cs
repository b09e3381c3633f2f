namespace OutlookAddinFromAPI
{
    partial class BlueFilesAttachment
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueFilesAttachment));
            this.TitleLabel = new System.Windows.Forms.Label();
            this.AttachmentsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.RemoveTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.TitleLabel.Name = "TitleLabel";
            // 
            // AttachmentsPanel
            // 
            resources.ApplyResources(this.AttachmentsPanel, "AttachmentsPanel");
            this.AttachmentsPanel.AutoScroll = true;
            this.AttachmentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AttachmentsPanel.Name = "AttachmentsPanel";
            // 
            // BlueFilesAttachment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.AttachmentsPanel);
            this.Controls.Add(this.TitleLabel);
            this.Name = "BlueFilesAttachment";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.FlowLayoutPanel AttachmentsPanel;
        private System.Windows.Forms.ToolTip RemoveTip;
    }
}
