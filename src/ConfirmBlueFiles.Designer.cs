namespace OutlookAddinFromAPI
{
    partial class ConfirmBlueFiles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmBlueFiles));
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.Cancel = new OutlookAddinFromAPI.RoundedButton();
            this.SwitchToRegular = new OutlookAddinFromAPI.RoundedButton();
            this.Confirm = new OutlookAddinFromAPI.RoundedButton();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.Confirm);
            this.flowLayoutPanel2.Controls.Add(this.SwitchToRegular);
            this.flowLayoutPanel2.Controls.Add(this.Cancel);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // Cancel
            // 
            this.Cancel.BackColor = System.Drawing.Color.Transparent;
            this.Cancel.ButtonColor = System.Drawing.Color.Gray;
            this.Cancel.ButtonColorDisabled = System.Drawing.Color.Empty;
            this.Cancel.ButtonColorHover = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = false;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // SwitchToRegular
            // 
            this.SwitchToRegular.BackColor = System.Drawing.Color.Transparent;
            this.SwitchToRegular.ButtonColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.SwitchToRegular.ButtonColorDisabled = System.Drawing.Color.Empty;
            this.SwitchToRegular.ButtonColorHover = System.Drawing.Color.Tomato;
            resources.ApplyResources(this.SwitchToRegular, "SwitchToRegular");
            this.SwitchToRegular.Name = "SwitchToRegular";
            this.SwitchToRegular.UseVisualStyleBackColor = false;
            this.SwitchToRegular.Click += new System.EventHandler(this.SwitchToRegular_Click);
            // 
            // Confirm
            // 
            this.Confirm.BackColor = System.Drawing.Color.Transparent;
            this.Confirm.ButtonColor = System.Drawing.Color.FromArgb(0, 192, 0);
            this.Confirm.ButtonColorDisabled = System.Drawing.Color.Empty;
            this.Confirm.ButtonColorHover = System.Drawing.Color.LimeGreen;
            resources.ApplyResources(this.Confirm, "Confirm");
            this.Confirm.Name = "Confirm";
            this.Confirm.UseVisualStyleBackColor = false;
            this.Confirm.Click += new System.EventHandler(this.Confirm_Click);
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel3.Controls.Add(this.richTextBox1);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::OutlookAddinFromAPI.Properties.Resources.alert_circle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel3);
            this.flowLayoutPanel1.Controls.Add(this.richTextBox2);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ConfirmBlueFiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(211, 236, 250);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ConfirmBlueFiles";
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private RoundedButton Confirm;
        private RoundedButton SwitchToRegular;
        private RoundedButton Cancel;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
