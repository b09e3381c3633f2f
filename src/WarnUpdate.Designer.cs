using System;

namespace OutlookAddinFromAPI
{
    partial class WarnUpdate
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

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarnUpdate));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.warningText = new System.Windows.Forms.Label();
            this.warningTextLinkR = new System.Windows.Forms.RichTextBox();
            this.warningTextNoLink = new System.Windows.Forms.Label();
            this.doNotShowAgain = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.closeBtn = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.warningText);
            this.flowLayoutPanel1.Controls.Add(this.warningTextLinkR);
            this.flowLayoutPanel1.Controls.Add(this.warningTextNoLink);
            this.flowLayoutPanel1.Controls.Add(this.doNotShowAgain);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // warningText
            // 
            resources.ApplyResources(this.warningText, "warningText");
            this.warningText.Name = "warningText";
            // 
            // warningTextLinkR
            // 
            resources.ApplyResources(this.warningTextLinkR, "warningTextLinkR");
            this.warningTextLinkR.BackColor = System.Drawing.SystemColors.Control;
            this.warningTextLinkR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.warningTextLinkR.Name = "warningTextLinkR";
            this.warningTextLinkR.ReadOnly = true;
            this.warningTextLinkR.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.warningTextLinkR_LinkClicked);
            // 
            // warningTextNoLink
            // 
            resources.ApplyResources(this.warningTextNoLink, "warningTextNoLink");
            this.warningTextNoLink.Name = "warningTextNoLink";
            // 
            // doNotShowAgain
            // 
            resources.ApplyResources(this.doNotShowAgain, "doNotShowAgain");
            this.doNotShowAgain.Name = "doNotShowAgain";
            this.doNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.closeBtn);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // closeBtn
            // 
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // WarnUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WarnUpdate";
            this.ShowInTaskbar = false;
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label warningText;
        private System.Windows.Forms.CheckBox doNotShowAgain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Label warningTextNoLink;
        private System.Windows.Forms.RichTextBox warningTextLinkR;
    }
}
