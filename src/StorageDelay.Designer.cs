namespace OutlookAddinFromAPI
{
    partial class StorageDelay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StorageDelay));
            this.InfoLabel = new System.Windows.Forms.Label();
            this.CustomDelayCB = new System.Windows.Forms.CheckBox();
            this.DelayValue = new System.Windows.Forms.NumericUpDown();
            this.DaysLabel = new System.Windows.Forms.Label();
            this.MaxLabel = new System.Windows.Forms.Label();
            this.OKBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CancelBtn = new OutlookAddinFromAPI.RoundedButton();
            ((System.ComponentModel.ISupportInitialize)(this.DelayValue)).BeginInit();
            this.SuspendLayout();
            // 
            // InfoLabel
            // 
            resources.ApplyResources(this.InfoLabel, "InfoLabel");
            this.InfoLabel.Name = "InfoLabel";
            // 
            // CustomDelayCB
            // 
            resources.ApplyResources(this.CustomDelayCB, "CustomDelayCB");
            this.CustomDelayCB.Name = "CustomDelayCB";
            this.CustomDelayCB.UseVisualStyleBackColor = true;
            this.CustomDelayCB.CheckedChanged += new System.EventHandler(this.CustomDelayCB_CheckedChanged);
            // 
            // DelayValue
            // 
            resources.ApplyResources(this.DelayValue, "DelayValue");
            this.DelayValue.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.DelayValue.Name = "DelayValue";
            // 
            // DaysLabel
            // 
            resources.ApplyResources(this.DaysLabel, "DaysLabel");
            this.DaysLabel.Name = "DaysLabel";
            // 
            // MaxLabel
            // 
            resources.ApplyResources(this.MaxLabel, "MaxLabel");
            this.MaxLabel.ForeColor = System.Drawing.Color.DimGray;
            this.MaxLabel.Name = "MaxLabel";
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
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonColor = System.Drawing.Color.Gray;
            this.CancelBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.CancelBtn.ButtonColorHover = System.Drawing.Color.DarkGray;
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelBtn.ForeColor = System.Drawing.Color.White;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // StorageDelay
            // 
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.CustomDelayCB);
            this.Controls.Add(this.DelayValue);
            this.Controls.Add(this.DaysLabel);
            this.Controls.Add(this.MaxLabel);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StorageDelay";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.DelayValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.CheckBox CustomDelayCB;
        private System.Windows.Forms.NumericUpDown DelayValue;
        private System.Windows.Forms.Label DaysLabel;
        private System.Windows.Forms.Label MaxLabel;
        private RoundedButton OKBtn;
        private RoundedButton CancelBtn;
    }
}
