namespace OutlookAddinFromAPI
{
    partial class AddinOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinOptions));
            this.serverLbl = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.setPwdCB = new System.Windows.Forms.CheckBox();
            this.createBPCB = new System.Windows.Forms.CheckBox();
            this.ContentProtectionLocked = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.serverTxt = new System.Windows.Forms.TextBox();
            this.portTxt = new System.Windows.Forms.NumericUpDown();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.autoConnect = new System.Windows.Forms.CheckBox();
            this.timeoutCheckbox = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.timeoutDelay = new System.Windows.Forms.NumericUpDown();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.forbidDownloadPDF = new System.Windows.Forms.CheckBox();
            this.forbidPrintPDF = new System.Windows.Forms.CheckBox();
            this.Version = new System.Windows.Forms.Label();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.StorageMode = new System.Windows.Forms.ComboBox();
            this.StorageLocked = new System.Windows.Forms.Label();
            this.AllLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.OtherOptionLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.AutoSetBlueFiles = new System.Windows.Forms.ComboBox();
            this.WarningAutoSet = new System.Windows.Forms.Label();
            this.ConfirmAutoSet = new System.Windows.Forms.CheckBox();
            this.WarningConfirmAutoSet = new System.Windows.Forms.Label();
            this.DisplayForceBFBanner = new System.Windows.Forms.CheckBox();
            this.WarningDisplayForceBFBanner = new System.Windows.Forms.Label();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.EnableContentStoreDelay = new System.Windows.Forms.CheckBox();
            this.ContentStoreDelay = new System.Windows.Forms.NumericUpDown();
            this.AllowReply = new System.Windows.Forms.CheckBox();
            this.ZipContent = new System.Windows.Forms.CheckBox();
            this.AckAlertPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.AckAlertDesc = new System.Windows.Forms.TextBox();
            this.EnableAckAlertDays = new System.Windows.Forms.CheckBox();
            this.AckAlertDelays = new System.Windows.Forms.TableLayoutPanel();
            this.AckReminderDays = new System.Windows.Forms.NumericUpDown();
            this.AckAlertDays = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.EnableLog = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.LogPathLbl = new System.Windows.Forms.Label();
            this.LogPath = new System.Windows.Forms.TextBox();
            this.BrowseLogPath = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxt)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutDelay)).BeginInit();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.AllLayout.SuspendLayout();
            this.OtherOptionLayout.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentStoreDelay)).BeginInit();
            this.AckAlertPanel.SuspendLayout();
            this.AckAlertDelays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AckReminderDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AckAlertDays)).BeginInit();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // serverLbl
            // 
            resources.ApplyResources(this.serverLbl, "serverLbl");
            this.serverLbl.Name = "serverLbl";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.setPwdCB);
            this.flowLayoutPanel1.Controls.Add(this.createBPCB);
            this.flowLayoutPanel1.Controls.Add(this.ContentProtectionLocked);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Name = "label2";
            // 
            // setPwdCB
            // 
            resources.ApplyResources(this.setPwdCB, "setPwdCB");
            this.setPwdCB.Checked = true;
            this.setPwdCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.setPwdCB.Name = "setPwdCB";
            this.setPwdCB.UseVisualStyleBackColor = true;
            this.setPwdCB.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // createBPCB
            // 
            resources.ApplyResources(this.createBPCB, "createBPCB");
            this.createBPCB.Checked = true;
            this.createBPCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createBPCB.Name = "createBPCB";
            this.createBPCB.UseVisualStyleBackColor = false;
            this.createBPCB.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // ContentProtectionLocked
            // 
            resources.ApplyResources(this.ContentProtectionLocked, "ContentProtectionLocked");
            this.ContentProtectionLocked.ForeColor = System.Drawing.Color.OrangeRed;
            this.ContentProtectionLocked.Name = "ContentProtectionLocked";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Name = "label3";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.serverLbl);
            this.flowLayoutPanel2.Controls.Add(this.serverTxt);
            this.flowLayoutPanel2.Controls.Add(this.portTxt);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // serverTxt
            // 
            resources.ApplyResources(this.serverTxt, "serverTxt");
            this.serverTxt.Name = "serverTxt";
            this.serverTxt.TextChanged += new System.EventHandler(this.SetDirty);
            // 
            // portTxt
            // 
            resources.ApplyResources(this.portTxt, "portTxt");
            this.portTxt.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portTxt.Name = "portTxt";
            this.portTxt.Value = new decimal(new int[] {
            443,
            0,
            0,
            0});
            this.portTxt.ValueChanged += new System.EventHandler(this.SetDirty);
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.label3);
            this.flowLayoutPanel3.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel3.Controls.Add(this.autoConnect);
            this.flowLayoutPanel3.Controls.Add(this.timeoutCheckbox);
            this.flowLayoutPanel3.Controls.Add(this.flowLayoutPanel4);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // autoConnect
            // 
            resources.ApplyResources(this.autoConnect, "autoConnect");
            this.autoConnect.Name = "autoConnect";
            this.autoConnect.UseVisualStyleBackColor = true;
            this.autoConnect.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // timeoutCheckbox
            // 
            resources.ApplyResources(this.timeoutCheckbox, "timeoutCheckbox");
            this.timeoutCheckbox.Checked = true;
            this.timeoutCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.timeoutCheckbox.Name = "timeoutCheckbox";
            this.timeoutCheckbox.UseVisualStyleBackColor = true;
            this.timeoutCheckbox.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.label1);
            this.flowLayoutPanel4.Controls.Add(this.timeoutDelay);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timeoutDelay
            // 
            resources.ApplyResources(this.timeoutDelay, "timeoutDelay");
            this.timeoutDelay.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.timeoutDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeoutDelay.Name = "timeoutDelay";
            this.timeoutDelay.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.timeoutDelay.ValueChanged += new System.EventHandler(this.SetDirty);
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.label4);
            this.flowLayoutPanel5.Controls.Add(this.forbidDownloadPDF);
            this.flowLayoutPanel5.Controls.Add(this.forbidPrintPDF);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Name = "label4";
            // 
            // forbidDownloadPDF
            // 
            resources.ApplyResources(this.forbidDownloadPDF, "forbidDownloadPDF");
            this.forbidDownloadPDF.Name = "forbidDownloadPDF";
            this.forbidDownloadPDF.UseVisualStyleBackColor = true;
            this.forbidDownloadPDF.CheckedChanged += new System.EventHandler(this.forbidDownloadPDF_CheckedChanged);
            // 
            // forbidPrintPDF
            // 
            resources.ApplyResources(this.forbidPrintPDF, "forbidPrintPDF");
            this.forbidPrintPDF.Name = "forbidPrintPDF";
            this.forbidPrintPDF.UseVisualStyleBackColor = true;
            this.forbidPrintPDF.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // Version
            // 
            this.Version.ForeColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.Version, "Version");
            this.Version.Name = "Version";
            // 
            // flowLayoutPanel6
            // 
            resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
            this.flowLayoutPanel6.Controls.Add(this.label5);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanel6.Controls.Add(this.StorageLocked);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Name = "label5";
            // 
            // flowLayoutPanel7
            // 
            resources.ApplyResources(this.flowLayoutPanel7, "flowLayoutPanel7");
            this.flowLayoutPanel7.Controls.Add(this.label6);
            this.flowLayoutPanel7.Controls.Add(this.StorageMode);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // StorageMode
            // 
            this.StorageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StorageMode.FormattingEnabled = true;
            this.StorageMode.Items.AddRange(new object[] {
            resources.GetString("StorageMode.Items"),
            resources.GetString("StorageMode.Items1"),
            resources.GetString("StorageMode.Items2"),
            resources.GetString("StorageMode.Items3")});
            resources.ApplyResources(this.StorageMode, "StorageMode");
            this.StorageMode.Name = "StorageMode";
            this.StorageMode.SelectedIndexChanged += new System.EventHandler(this.SetDirty);
            // 
            // StorageLocked
            // 
            resources.ApplyResources(this.StorageLocked, "StorageLocked");
            this.StorageLocked.ForeColor = System.Drawing.Color.OrangeRed;
            this.StorageLocked.Name = "StorageLocked";
            // 
            // AllLayout
            // 
            resources.ApplyResources(this.AllLayout, "AllLayout");
            this.AllLayout.Controls.Add(this.flowLayoutPanel3);
            this.AllLayout.Controls.Add(this.OtherOptionLayout);
            this.AllLayout.Controls.Add(this.flowLayoutPanel1);
            this.AllLayout.Controls.Add(this.flowLayoutPanel5);
            this.AllLayout.Controls.Add(this.AckAlertPanel);
            this.AllLayout.Controls.Add(this.flowLayoutPanel6);
            this.AllLayout.Controls.Add(this.flowLayoutPanel8);
            this.AllLayout.Controls.Add(this.Version);
            this.AllLayout.Name = "AllLayout";
            // 
            // OtherOptionLayout
            // 
            resources.ApplyResources(this.OtherOptionLayout, "OtherOptionLayout");
            this.OtherOptionLayout.Controls.Add(this.label7);
            this.OtherOptionLayout.Controls.Add(this.flowLayoutPanel10);
            this.OtherOptionLayout.Controls.Add(this.WarningAutoSet);
            this.OtherOptionLayout.Controls.Add(this.ConfirmAutoSet);
            this.OtherOptionLayout.Controls.Add(this.WarningConfirmAutoSet);
            this.OtherOptionLayout.Controls.Add(this.DisplayForceBFBanner);
            this.OtherOptionLayout.Controls.Add(this.WarningDisplayForceBFBanner);
            this.OtherOptionLayout.Controls.Add(this.flowLayoutPanel9);
            this.OtherOptionLayout.Controls.Add(this.AllowReply);
            this.OtherOptionLayout.Controls.Add(this.ZipContent);
            this.OtherOptionLayout.Name = "OtherOptionLayout";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label7.Name = "label7";
            // 
            // flowLayoutPanel10
            // 
            resources.ApplyResources(this.flowLayoutPanel10, "flowLayoutPanel10");
            this.flowLayoutPanel10.Controls.Add(this.label11);
            this.flowLayoutPanel10.Controls.Add(this.AutoSetBlueFiles);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // AutoSetBlueFiles
            // 
            this.AutoSetBlueFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AutoSetBlueFiles.Items.AddRange(new object[] {
            resources.GetString("AutoSetBlueFiles.Items"),
            resources.GetString("AutoSetBlueFiles.Items1"),
            resources.GetString("AutoSetBlueFiles.Items2")});
            resources.ApplyResources(this.AutoSetBlueFiles, "AutoSetBlueFiles");
            this.AutoSetBlueFiles.Name = "AutoSetBlueFiles";
            this.AutoSetBlueFiles.SelectedIndexChanged += new System.EventHandler(this.SetDirty);
            // 
            // WarningAutoSet
            // 
            resources.ApplyResources(this.WarningAutoSet, "WarningAutoSet");
            this.WarningAutoSet.ForeColor = System.Drawing.Color.OrangeRed;
            this.WarningAutoSet.Name = "WarningAutoSet";
            // 
            // ConfirmAutoSet
            // 
            resources.ApplyResources(this.ConfirmAutoSet, "ConfirmAutoSet");
            this.ConfirmAutoSet.Name = "ConfirmAutoSet";
            this.ConfirmAutoSet.UseVisualStyleBackColor = true;
            this.ConfirmAutoSet.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // WarningConfirmAutoSet
            // 
            resources.ApplyResources(this.WarningConfirmAutoSet, "WarningConfirmAutoSet");
            this.WarningConfirmAutoSet.ForeColor = System.Drawing.Color.OrangeRed;
            this.WarningConfirmAutoSet.Name = "WarningConfirmAutoSet";
            // 
            // DisplayForceBFBanner
            // 
            resources.ApplyResources(this.DisplayForceBFBanner, "DisplayForceBFBanner");
            this.DisplayForceBFBanner.Name = "DisplayForceBFBanner";
            this.DisplayForceBFBanner.UseVisualStyleBackColor = true;
            this.DisplayForceBFBanner.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // WarningDisplayForceBFBanner
            // 
            resources.ApplyResources(this.WarningDisplayForceBFBanner, "WarningDisplayForceBFBanner");
            this.WarningDisplayForceBFBanner.ForeColor = System.Drawing.Color.OrangeRed;
            this.WarningDisplayForceBFBanner.Name = "WarningDisplayForceBFBanner";
            // 
            // flowLayoutPanel9
            // 
            resources.ApplyResources(this.flowLayoutPanel9, "flowLayoutPanel9");
            this.flowLayoutPanel9.Controls.Add(this.EnableContentStoreDelay);
            this.flowLayoutPanel9.Controls.Add(this.ContentStoreDelay);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            // 
            // EnableContentStoreDelay
            // 
            resources.ApplyResources(this.EnableContentStoreDelay, "EnableContentStoreDelay");
            this.EnableContentStoreDelay.Name = "EnableContentStoreDelay";
            this.EnableContentStoreDelay.UseVisualStyleBackColor = true;
            this.EnableContentStoreDelay.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // ContentStoreDelay
            // 
            resources.ApplyResources(this.ContentStoreDelay, "ContentStoreDelay");
            this.ContentStoreDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ContentStoreDelay.Name = "ContentStoreDelay";
            this.ContentStoreDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ContentStoreDelay.ValueChanged += new System.EventHandler(this.SetDirty);
            // 
            // AllowReply
            // 
            resources.ApplyResources(this.AllowReply, "AllowReply");
            this.AllowReply.Name = "AllowReply";
            this.AllowReply.UseVisualStyleBackColor = true;
            this.AllowReply.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // ZipContent
            // 
            resources.ApplyResources(this.ZipContent, "ZipContent");
            this.ZipContent.Name = "ZipContent";
            this.ZipContent.UseVisualStyleBackColor = true;
            this.ZipContent.CheckedChanged += new System.EventHandler(this.SetDirty);
            // 
            // AckAlertPanel
            // 
            resources.ApplyResources(this.AckAlertPanel, "AckAlertPanel");
            this.AckAlertPanel.BackColor = System.Drawing.SystemColors.Control;
            this.AckAlertPanel.Controls.Add(this.label8);
            this.AckAlertPanel.Controls.Add(this.AckAlertDesc);
            this.AckAlertPanel.Controls.Add(this.EnableAckAlertDays);
            this.AckAlertPanel.Controls.Add(this.AckAlertDelays);
            this.AckAlertPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(112)))), ((int)(((byte)(143)))));
            this.AckAlertPanel.Name = "AckAlertPanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Name = "label8";
            // 
            // AckAlertDesc
            // 
            this.AckAlertDesc.BackColor = System.Drawing.SystemColors.Control;
            this.AckAlertDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AckAlertDesc.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.AckAlertDesc, "AckAlertDesc");
            this.AckAlertDesc.Name = "AckAlertDesc";
            this.AckAlertDesc.ReadOnly = true;
            // 
            // EnableAckAlertDays
            // 
            resources.ApplyResources(this.EnableAckAlertDays, "EnableAckAlertDays");
            this.EnableAckAlertDays.ForeColor = System.Drawing.Color.Black;
            this.EnableAckAlertDays.Name = "EnableAckAlertDays";
            this.EnableAckAlertDays.UseVisualStyleBackColor = true;
            // 
            // AckAlertDelays
            // 
            resources.ApplyResources(this.AckAlertDelays, "AckAlertDelays");
            this.AckAlertDelays.Controls.Add(this.AckReminderDays, 1, 1);
            this.AckAlertDelays.Controls.Add(this.AckAlertDays, 1, 0);
            this.AckAlertDelays.Controls.Add(this.label9, 0, 0);
            this.AckAlertDelays.Controls.Add(this.label10, 0, 1);
            this.AckAlertDelays.Name = "AckAlertDelays";
            // 
            // AckReminderDays
            // 
            resources.ApplyResources(this.AckReminderDays, "AckReminderDays");
            this.AckReminderDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AckReminderDays.Name = "AckReminderDays";
            this.AckReminderDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // AckAlertDays
            // 
            resources.ApplyResources(this.AckAlertDays, "AckAlertDays");
            this.AckAlertDays.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.AckAlertDays.Name = "AckAlertDays";
            this.AckAlertDays.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Name = "label10";
            // 
            // flowLayoutPanel8
            // 
            resources.ApplyResources(this.flowLayoutPanel8, "flowLayoutPanel8");
            this.flowLayoutPanel8.Controls.Add(this.label12);
            this.flowLayoutPanel8.Controls.Add(this.label13);
            this.flowLayoutPanel8.Controls.Add(this.EnableLog);
            this.flowLayoutPanel8.Controls.Add(this.flowLayoutPanel11);
            this.flowLayoutPanel8.Controls.Add(this.label14);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label13.Name = "label13";
            // 
            // EnableLog
            // 
            resources.ApplyResources(this.EnableLog, "EnableLog");
            this.EnableLog.Name = "EnableLog";
            this.EnableLog.UseVisualStyleBackColor = true;
            this.EnableLog.CheckedChanged += new System.EventHandler(this.EnableLog_CheckedChanged);
            // 
            // flowLayoutPanel11
            // 
            resources.ApplyResources(this.flowLayoutPanel11, "flowLayoutPanel11");
            this.flowLayoutPanel11.Controls.Add(this.LogPathLbl);
            this.flowLayoutPanel11.Controls.Add(this.LogPath);
            this.flowLayoutPanel11.Controls.Add(this.BrowseLogPath);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            // 
            // LogPathLbl
            // 
            resources.ApplyResources(this.LogPathLbl, "LogPathLbl");
            this.LogPathLbl.Name = "LogPathLbl";
            // 
            // LogPath
            // 
            resources.ApplyResources(this.LogPath, "LogPath");
            this.LogPath.Name = "LogPath";
            this.LogPath.ReadOnly = true;
            // 
            // BrowseLogPath
            // 
            resources.ApplyResources(this.BrowseLogPath, "BrowseLogPath");
            this.BrowseLogPath.Name = "BrowseLogPath";
            this.BrowseLogPath.UseVisualStyleBackColor = true;
            this.BrowseLogPath.Click += new System.EventHandler(this.BrowseLogPath_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.OrangeRed;
            this.label14.Name = "label14";
            // 
            // AddinOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AllLayout);
            this.Name = "AddinOptions";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxt)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutDelay)).EndInit();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            this.AllLayout.ResumeLayout(false);
            this.AllLayout.PerformLayout();
            this.OtherOptionLayout.ResumeLayout(false);
            this.OtherOptionLayout.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel10.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentStoreDelay)).EndInit();
            this.AckAlertPanel.ResumeLayout(false);
            this.AckAlertPanel.PerformLayout();
            this.AckAlertDelays.ResumeLayout(false);
            this.AckAlertDelays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AckReminderDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AckAlertDays)).EndInit();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel11.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.NumericUpDown portTxt;
        private System.Windows.Forms.TextBox serverTxt;
        private System.Windows.Forms.Label serverLbl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox setPwdCB;
        private System.Windows.Forms.CheckBox createBPCB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox timeoutCheckbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox forbidDownloadPDF;
        private System.Windows.Forms.CheckBox forbidPrintPDF;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox StorageMode;
        private System.Windows.Forms.FlowLayoutPanel AllLayout;
        private System.Windows.Forms.FlowLayoutPanel OtherOptionLayout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox AllowReply;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.NumericUpDown ContentStoreDelay;
        private System.Windows.Forms.CheckBox autoConnect;
        private System.Windows.Forms.CheckBox EnableContentStoreDelay;
        private System.Windows.Forms.CheckBox ZipContent;
        private System.Windows.Forms.FlowLayoutPanel AckAlertPanel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox AckAlertDesc;
        private System.Windows.Forms.CheckBox EnableAckAlertDays;
        private System.Windows.Forms.TableLayoutPanel AckAlertDelays;
        private System.Windows.Forms.NumericUpDown AckReminderDays;
        private System.Windows.Forms.NumericUpDown AckAlertDays;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown timeoutDelay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox AutoSetBlueFiles;
        private System.Windows.Forms.Label WarningAutoSet;
        private System.Windows.Forms.CheckBox ConfirmAutoSet;
        private System.Windows.Forms.Label StorageLocked;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox EnableLog;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.Label LogPathLbl;
        private System.Windows.Forms.TextBox LogPath;
        private System.Windows.Forms.Button BrowseLogPath;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label ContentProtectionLocked;
        private System.Windows.Forms.Label WarningConfirmAutoSet;
        private System.Windows.Forms.CheckBox DisplayForceBFBanner;
        private System.Windows.Forms.Label WarningDisplayForceBFBanner;
    }
}
