namespace OutlookAddinFromAPI
{
    partial class ShowFingerprint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowFingerprint));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Lbl1 = new OutlookAddinFromAPI.GrowLabel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Fingerprint = new OutlookAddinFromAPI.GrowLabel();
            this.growLabel2 = new OutlookAddinFromAPI.GrowLabel();
            this.roundedLayoutPanel1 = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.growLabel3 = new OutlookAddinFromAPI.GrowLabel();
            this.CloseBtn = new OutlookAddinFromAPI.RoundedButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.roundedLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.Lbl1);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.growLabel2);
            this.flowLayoutPanel1.Controls.Add(this.roundedLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.CloseBtn);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // Lbl1
            // 
            resources.ApplyResources(this.Lbl1, "Lbl1");
            this.Lbl1.Name = "Lbl1";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel2.Controls.Add(this.Fingerprint);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::OutlookAddinFromAPI.Properties.Resources.fingerprint_blue;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // Fingerprint
            // 
            resources.ApplyResources(this.Fingerprint, "Fingerprint");
            this.Fingerprint.Name = "Fingerprint";
            // 
            // growLabel2
            // 
            resources.ApplyResources(this.growLabel2, "growLabel2");
            this.growLabel2.Name = "growLabel2";
            // 
            // roundedLayoutPanel1
            // 
            resources.ApplyResources(this.roundedLayoutPanel1, "roundedLayoutPanel1");
            this.roundedLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(233, 243, 252);
            this.roundedLayoutPanel1.Controls.Add(this.growLabel3);
            this.roundedLayoutPanel1.CornerRadius = 5;
            this.roundedLayoutPanel1.CustomBackColor = System.Drawing.Color.FromArgb(233, 243, 252);
            this.roundedLayoutPanel1.CustomBorderColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.roundedLayoutPanel1.CustomBorderThickness = 2F;
            this.roundedLayoutPanel1.Name = "roundedLayoutPanel1";
            // 
            // growLabel3
            // 
            resources.ApplyResources(this.growLabel3, "growLabel3");
            this.growLabel3.BackColor = System.Drawing.Color.Transparent;
            this.growLabel3.ForeColor = System.Drawing.Color.FromArgb(62, 142, 254);
            this.growLabel3.Name = "growLabel3";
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
            // ShowFingerprint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ShowFingerprint";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.roundedLayoutPanel1.ResumeLayout(false);
            this.roundedLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private GrowLabel Lbl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private GrowLabel Fingerprint;
        private GrowLabel growLabel2;
        private RoundedLayoutPanel roundedLayoutPanel1;
        private GrowLabel growLabel3;
        private RoundedButton CloseBtn;
    }
}
