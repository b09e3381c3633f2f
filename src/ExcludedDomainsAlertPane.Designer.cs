namespace OutlookAddinFromAPI
{
    partial class ExcludedDomainsAlertPane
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcludedDomainsAlertPane));
            this.AlertIcon = new System.Windows.Forms.PictureBox();
            this.MainPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.Info1Label = new System.Windows.Forms.Label();
            this.Info2Label = new System.Windows.Forms.Label();
            this.ForceLorvoNoForAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.AlertIcon)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AlertIcon
            // 
            resources.ApplyResources(this.AlertIcon, "AlertIcon");
            this.AlertIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.AlertIcon.Image = global::OutlookAddinFromAPI.Properties.Resources.alert_triangle;
            this.AlertIcon.Name = "AlertIcon";
            this.AlertIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.AlertIcon.TabStop = false;
            // 
            // MainPanel
            // 
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.AutoScroll = true;
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.MainPanel.WrapContents = false;
            this.MainPanel.Controls.Add(this.Info1Label);
            this.MainPanel.Controls.Add(this.Info2Label);
            this.MainPanel.Controls.Add(this.ForceLorvoNoForAll);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Resize += new System.EventHandler(this.MainPanel_Resize);
            // 
            // Info1Label
            // 
            resources.ApplyResources(this.Info1Label, "Info1Label");
            this.Info1Label.AutoSize = true;
            this.Info1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(70)))), ((int)(((byte)(0)))));
            this.Info1Label.Name = "Info1Label";
            // 
            // Info2Label
            // 
            resources.ApplyResources(this.Info2Label, "Info2Label");
            this.Info2Label.AutoSize = true;
            this.Info2Label.Name = "Info2Label";
            // 
            // ForceLorvoNoForAll
            // 
            resources.ApplyResources(this.ForceLorvoNoForAll, "ForceLorvoNoForAll");
            this.ForceLorvoNoForAll.AutoSize = true;
            this.ForceLorvoNoForAll.Name = "ForceLorvoNoForAll";
            this.ForceLorvoNoForAll.UseVisualStyleBackColor = true;
            this.ForceLorvoNoForAll.CheckedChanged += new System.EventHandler(this.ForceLorvoNoForAll_CheckedChanged);
            // 
            // ExcludedDomainsAlertPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.AlertIcon);
            this.Name = "ExcludedDomainsAlertPane";
            ((System.ComponentModel.ISupportInitialize)(this.AlertIcon)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox AlertIcon;
        private System.Windows.Forms.FlowLayoutPanel MainPanel;
        private System.Windows.Forms.Label Info1Label;
        private System.Windows.Forms.Label Info2Label;
        public System.Windows.Forms.CheckBox ForceLorvoNoForAll;
    }
}
