namespace OutlookAddinFromAPI
{
    partial class TransferLinkFile
    {
        private System.Windows.Forms.PictureBox FileIcon;
        private System.Windows.Forms.Label Filename;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label SizeLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox DeleteBtn;

        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.DeleteBtn = new System.Windows.Forms.PictureBox();
            this.FileIcon = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.Filename = new System.Windows.Forms.Label();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileIcon)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.DeleteBtn);
            this.flowLayoutPanel1.Controls.Add(this.FileIcon);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 100, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(356, 56);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DeleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteBtn.Image = global::OutlookAddinFromAPI.Properties.Resources.delete;
            this.DeleteBtn.Location = new System.Drawing.Point(4, 16);
            this.DeleteBtn.Margin = new System.Windows.Forms.Padding(4, 0, 16, 0);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(24, 24);
            this.DeleteBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DeleteBtn.TabIndex = 4;
            this.DeleteBtn.TabStop = false;
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // FileIcon
            // 
            this.FileIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.FileIcon.Location = new System.Drawing.Point(47, 4);
            this.FileIcon.Name = "FileIcon";
            this.FileIcon.Size = new System.Drawing.Size(48, 48);
            this.FileIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FileIcon.TabIndex = 0;
            this.FileIcon.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.Filename);
            this.flowLayoutPanel2.Controls.Add(this.SizeLabel);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel2.Location = new System.Drawing.Point(101, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(152, 50);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // Filename
            // 
            this.Filename.AutoSize = true;
            this.Filename.BackColor = System.Drawing.Color.Transparent;
            this.Filename.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Filename.ForeColor = System.Drawing.Color.Black;
            this.Filename.Location = new System.Drawing.Point(3, 0);
            this.Filename.Name = "Filename";
            this.Filename.Size = new System.Drawing.Size(146, 25);
            this.Filename.TabIndex = 1;
            this.Filename.Text = "Name of the file";
            this.Filename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SizeLabel
            // 
            this.SizeLabel.AutoSize = true;
            this.SizeLabel.BackColor = System.Drawing.Color.Transparent;
            this.SizeLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SizeLabel.Location = new System.Drawing.Point(3, 25);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(101, 25);
            this.SizeLabel.TabIndex = 2;
            this.SizeLabel.Text = "Size of file";
            // 
            // TransferLinkFile
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "TransferLinkFile";
            this.Size = new System.Drawing.Size(356, 56);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileIcon)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
