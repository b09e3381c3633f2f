using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormAnimation;


namespace OutlookAddinFromAPI
{
    internal class RestoreAccess : Form
    {
        public delegate void RestoreDelegate(TransferReader.Restorer r);
        public event RestoreDelegate RestoreEvent;



        public TransferReader.Restorer[] restorers;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


        public RestoreAccess(TransferReader.Restorer[] restorers)
        {
            InitializeComponent();
            this.restorers = restorers;
            ProgressBar.Visible = false;

            if (restorers.Length == 0)
            {
                SendBtn.Visible = false;
                CancelBtn.Visible = false;
                CloseBtn.Visible = true;
                UserList.Visible = false;
                SingleRestorer.Visible = false;
                ExplMsg.Text = Properties.Resources.NoRestorer;

            }
            var serviceSenders = restorers.Where(r => r.owner_restorer);
            var users =  restorers.Where(r => r.is_owner);

            if (restorers.Length == 1 || (restorers.Length == 2 && serviceSenders.Count() == 1 && users.Count() == 1))
            {
                SendBtn.Visible = true;
                SendBtn.Enabled = true;
                CancelBtn.Visible = true;
                CloseBtn.Visible = false;
                UserList.Visible = false;

                if (restorers.Length == 2 || restorers[0].owner_restorer)
                {
                    SingleRestorer.Visible = false;
                    ExplMsg.Text = Properties.Resources.RestoreSender;

                }
                else
                {
                    SingleRestorer.Visible = true;
                    SingleRestorer.Text = restorers[0].getUsername();
                    ExplMsg.Text = Properties.Resources.RestoreSingle;

                }
            }
            else if (restorers.Length > 1)
            {
                SendBtn.Visible = true;
                SendBtn.Enabled = false;
                CancelBtn.Visible = true;
                CloseBtn.Visible = false;
                UserList.Visible = true;
                SingleRestorer.Visible = false;
                ExplMsg.Text = Properties.Resources.RestoreMultiple;

                foreach (var r in restorers)
                {
                    if(r.username != null)
                    UserList.Items.Add(r);
                }

            }

        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UserList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UserList.SelectedIndex >= 0)
                SendBtn.Enabled = true;
        }

        public void Enable()
        {
            ProgressBar.Visible = false;
            SendBtn.Enabled = true;
            CancelBtn.Enabled = true;
            UserList.Enabled = true;
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            ProgressBar.Visible = true;
            SendBtn.Enabled = false;
            CancelBtn.Enabled = false;
            UserList.Enabled = false;

            if (UserList.Visible)
                RestoreEvent.Invoke(UserList.SelectedItem as TransferReader.Restorer);

            else
            {
                var users = restorers.Where(r => r.username != null);
                RestoreEvent.Invoke(users.First());

            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreAccess));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.WarnMsgPanel = new RoundedLayoutPanel();
            this.WarnMsg = new System.Windows.Forms.Label();
            this.ExplMsg = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.UserList = new System.Windows.Forms.ComboBox();
            this.SingleRestorer = new System.Windows.Forms.Label();
            this.ButtonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SendBtn = new RoundedButton();
            this.CancelBtn = new RoundedButton();
            this.CloseBtn = new RoundedButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.WarnMsgPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.WarnMsgPanel);
            this.flowLayoutPanel1.Controls.Add(this.ExplMsg);
            this.flowLayoutPanel1.Controls.Add(this.ProgressBar);
            this.flowLayoutPanel1.Controls.Add(this.UserList);
            this.flowLayoutPanel1.Controls.Add(this.SingleRestorer);
            this.flowLayoutPanel1.Controls.Add(this.ButtonPanel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // WarnMsgPanel
            // 
            resources.ApplyResources(this.WarnMsgPanel, "WarnMsgPanel");
            this.WarnMsgPanel.BackColor = System.Drawing.Color.Transparent;
            this.WarnMsgPanel.Controls.Add(this.WarnMsg);
            this.WarnMsgPanel.CornerRadius = 5;
            this.WarnMsgPanel.CustomBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(202)))));
            this.WarnMsgPanel.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.WarnMsgPanel.CustomBorderThickness = 2F;
            this.WarnMsgPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.WarnMsgPanel.Name = "WarnMsgPanel";
            // 
            // WarnMsg
            // 
            resources.ApplyResources(this.WarnMsg, "WarnMsg");
            this.WarnMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.WarnMsg.Name = "WarnMsg";
            // 
            // ExplMsg
            // 
            resources.ApplyResources(this.ExplMsg, "ExplMsg");
            this.ExplMsg.Name = "ExplMsg";
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Style = ProgressBarStyle.Marquee;
            // 
            // UserList
            // 
            resources.ApplyResources(this.UserList, "UserList");
            this.UserList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UserList.FormattingEnabled = true;
            this.UserList.Name = "UserList";
            this.UserList.SelectedIndexChanged += new System.EventHandler(this.UserList_SelectedIndexChanged);
            // 
            // SingleRestorer
            // 
            resources.ApplyResources(this.SingleRestorer, "SingleRestorer");
            this.SingleRestorer.Name = "SingleRestorer";
            // 
            // ButtonPanel
            // 
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Controls.Add(this.SendBtn);
            this.ButtonPanel.Controls.Add(this.CancelBtn);
            this.ButtonPanel.Controls.Add(this.CloseBtn);
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // SendBtn
            // 
            resources.ApplyResources(this.SendBtn, "SendBtn");
            this.SendBtn.BackColor = System.Drawing.Color.Transparent;
            this.SendBtn.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(155)))), ((int)(((byte)(226)))));
            this.SendBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.SendBtn.ButtonColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(190)))), ((int)(((byte)(231)))));
            this.SendBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SendBtn.ForeColor = System.Drawing.Color.White;
            this.SendBtn.Name = "SendBtn";
            this.SendBtn.UseVisualStyleBackColor = false;
            this.SendBtn.Click += new System.EventHandler(this.SendBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.ButtonColor = System.Drawing.Color.Gray;
            this.CancelBtn.ButtonColorDisabled = System.Drawing.Color.Silver;
            this.CancelBtn.ButtonColorHover = System.Drawing.Color.DarkGray;
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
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
            // RestoreAccess
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(250)))));
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreAccess";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.WarnMsgPanel.ResumeLayout(false);
            this.WarnMsgPanel.PerformLayout();
            this.ButtonPanel.ResumeLayout(false);
            this.ButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel ButtonPanel;
        private RoundedButton SendBtn;
        private RoundedButton CancelBtn;
        private RoundedLayoutPanel WarnMsgPanel;
        private System.Windows.Forms.Label ExplMsg;
        private System.Windows.Forms.Label WarnMsg;
        private Label SingleRestorer;
        private ComboBox UserList;
        private RoundedButton CloseBtn;
        private System.Windows.Forms.ProgressBar ProgressBar;
    }
}
