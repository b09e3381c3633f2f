namespace OutlookAddinFromAPI
{
    partial class AdvancedOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel LayoutAll;
        private System.Windows.Forms.CheckBox AllowReply;
        private System.Windows.Forms.FlowLayoutPanel LayoutContentStore;
        private System.Windows.Forms.NumericUpDown ContentStoreDelay;
        private System.Windows.Forms.FlowLayoutPanel LayoutButtons;
        private System.Windows.Forms.CheckBox ZipContent;
        private System.Windows.Forms.FlowLayoutPanel AckAlertPanel;
        private System.Windows.Forms.CheckBox EnableContentStoreDelay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox setPwdCB;
        private System.Windows.Forms.CheckBox createBPCB;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox forbidDownloadPDF;
        private System.Windows.Forms.CheckBox forbidPrintPDF;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox StorageMode;
        private System.Windows.Forms.TabPage TransferSettingsTab;
        private System.Windows.Forms.TabPage ConnexionTab;
        private System.Windows.Forms.Button SaveBtn;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.FlowLayoutPanel ConnexionSettingsContent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Label serverLbl;
        private System.Windows.Forms.TextBox serverTxt;
        private System.Windows.Forms.NumericUpDown portTxt;
        private System.Windows.Forms.CheckBox timeoutCheckbox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown timeoutDelay;
        private System.Windows.Forms.CheckBox autoConnect;
        private System.Windows.Forms.FlowLayoutPanel SettingContainer;
        public System.Windows.Forms.TabControl SettingTabs;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox AutoSetLorvoNo;
        private System.Windows.Forms.CheckBox ConfirmAutoSet;
        private GrowLabel WarningAutoSet;
        private System.Windows.Forms.CheckBox EnableAckAlertDays;
        private System.Windows.Forms.TableLayoutPanel AckAlertDelays;
        private System.Windows.Forms.NumericUpDown AckReminderDays;
        private System.Windows.Forms.NumericUpDown AckAlertDays;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label StorageLocked;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox EnableLog;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.Label LogPathLbl;
        private System.Windows.Forms.TextBox LogPath;
        private System.Windows.Forms.Button BrowseLogPath;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label ContentProtectionLocked;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel12;
        private System.Windows.Forms.Label WarningConfirmAutoSet;
        private System.Windows.Forms.CheckBox DisplayForceBFBanner;
        private System.Windows.Forms.Label WarningDisplayForceBFBanner;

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
            OutlookAddinFromAPI.GrowLabel AckAlertDesc;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptions));
            this.LayoutAll = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.AutoSetLorvoNo = new System.Windows.Forms.ComboBox();
            this.WarningAutoSet = new OutlookAddinFromAPI.GrowLabel();
            this.ConfirmAutoSet = new System.Windows.Forms.CheckBox();
            this.WarningConfirmAutoSet = new System.Windows.Forms.Label();
            this.DisplayForceBFBanner = new System.Windows.Forms.CheckBox();
            this.WarningDisplayForceBFBanner = new System.Windows.Forms.Label();
            this.LayoutContentStore = new System.Windows.Forms.FlowLayoutPanel();
            this.EnableContentStoreDelay = new System.Windows.Forms.CheckBox();
            this.ContentStoreDelay = new System.Windows.Forms.NumericUpDown();
            this.AllowReply = new System.Windows.Forms.CheckBox();
            this.ZipContent = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.setPwdCB = new System.Windows.Forms.CheckBox();
            this.createBPCB = new System.Windows.Forms.CheckBox();
            this.ContentProtectionLocked = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.forbidDownloadPDF = new System.Windows.Forms.CheckBox();
            this.forbidPrintPDF = new System.Windows.Forms.CheckBox();
            this.AckAlertPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.EnableAckAlertDays = new System.Windows.Forms.CheckBox();
            this.AckAlertDelays = new System.Windows.Forms.TableLayoutPanel();
            this.AckReminderDays = new System.Windows.Forms.NumericUpDown();
            this.AckAlertDays = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.StorageMode = new System.Windows.Forms.ComboBox();
            this.StorageLocked = new System.Windows.Forms.Label();
            this.LayoutButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SettingTabs = new System.Windows.Forms.TabControl();
            this.TransferSettingsTab = new System.Windows.Forms.TabPage();
            this.ConnexionTab = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel12 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.serverLbl = new System.Windows.Forms.Label();
            this.serverTxt = new System.Windows.Forms.TextBox();
            this.portTxt = new System.Windows.Forms.NumericUpDown();
            this.autoConnect = new System.Windows.Forms.CheckBox();
            this.timeoutCheckbox = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.timeoutDelay = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.EnableLog = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.LogPathLbl = new System.Windows.Forms.Label();
            this.LogPath = new System.Windows.Forms.TextBox();
            this.BrowseLogPath = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.ConnexionSettingsContent = new System.Windows.Forms.FlowLayoutPanel();
            this.SettingContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.Version = new System.Windows.Forms.Label();
            AckAlertDesc = new OutlookAddinFromAPI.GrowLabel();
            this.LayoutAll.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.LayoutContentStore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentStoreDelay)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.AckAlertPanel.SuspendLayout();
            this.AckAlertDelays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AckReminderDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AckAlertDays)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.LayoutButtons.SuspendLayout();
            this.SettingTabs.SuspendLayout();
            this.TransferSettingsTab.SuspendLayout();
            this.ConnexionTab.SuspendLayout();
            this.flowLayoutPanel12.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxt)).BeginInit();
            this.flowLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutDelay)).BeginInit();
            this.flowLayoutPanel11.SuspendLayout();
            this.SettingContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // AckAlertDesc
            // 
            resources.ApplyResources(AckAlertDesc, "AckAlertDesc");
            AckAlertDesc.BackColor = System.Drawing.SystemColors.Window;
            AckAlertDesc.ForeColor = System.Drawing.Color.Black;
            AckAlertDesc.Name = "AckAlertDesc";
            // 
            // LayoutAll
            // 
            resources.ApplyResources(this.LayoutAll, "LayoutAll");
            this.LayoutAll.Controls.Add(this.flowLayoutPanel6);
            this.LayoutAll.Controls.Add(this.flowLayoutPanel2);
            this.LayoutAll.Controls.Add(this.flowLayoutPanel3);
            this.LayoutAll.Controls.Add(this.AckAlertPanel);
            this.LayoutAll.Controls.Add(this.flowLayoutPanel4);
            this.LayoutAll.Name = "LayoutAll";
            // 
            // flowLayoutPanel6
            // 
            resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel10);
            this.flowLayoutPanel6.Controls.Add(this.WarningAutoSet);
            this.flowLayoutPanel6.Controls.Add(this.ConfirmAutoSet);
            this.flowLayoutPanel6.Controls.Add(this.WarningConfirmAutoSet);
            this.flowLayoutPanel6.Controls.Add(this.DisplayForceBFBanner);
            this.flowLayoutPanel6.Controls.Add(this.WarningDisplayForceBFBanner);
            this.flowLayoutPanel6.Controls.Add(this.LayoutContentStore);
            this.flowLayoutPanel6.Controls.Add(this.AllowReply);
            this.flowLayoutPanel6.Controls.Add(this.ZipContent);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            // 
            // flowLayoutPanel10
            // 
            resources.ApplyResources(this.flowLayoutPanel10, "flowLayoutPanel10");
            this.flowLayoutPanel10.Controls.Add(this.label10);
            this.flowLayoutPanel10.Controls.Add(this.AutoSetLorvoNo);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // AutoSetLorvoNo
            // 
            this.AutoSetLorvoNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.AutoSetLorvoNo, "AutoSetLorvoNo");
            this.AutoSetLorvoNo.Items.AddRange(new object[] {
            resources.GetString("AutoSetLorvoNo.Items"),
            resources.GetString("AutoSetLorvoNo.Items1"),
            resources.GetString("AutoSetLorvoNo.Items2")});
            this.AutoSetLorvoNo.Name = "AutoSetLorvoNo";
            this.AutoSetLorvoNo.SelectedIndexChanged += new System.EventHandler(this.SetDirty);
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
            // LayoutContentStore
            // 
            resources.ApplyResources(this.LayoutContentStore, "LayoutContentStore");
            this.LayoutContentStore.Controls.Add(this.EnableContentStoreDelay);
            this.LayoutContentStore.Controls.Add(this.ContentStoreDelay);
            this.LayoutContentStore.Name = "LayoutContentStore";
            // 
            // EnableContentStoreDelay
            // 
            resources.ApplyResources(this.EnableContentStoreDelay, "EnableContentStoreDelay");
            this.EnableContentStoreDelay.Name = "EnableContentStoreDelay";
            this.EnableContentStoreDelay.UseVisualStyleBackColor = true;
            this.EnableContentStoreDelay.CheckedChanged += new System.EventHandler(this.EnableCheckBoxes);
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
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.label3);
            this.flowLayoutPanel2.Controls.Add(this.setPwdCB);
            this.flowLayoutPanel2.Controls.Add(this.createBPCB);
            this.flowLayoutPanel2.Controls.Add(this.ContentProtectionLocked);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Name = "label3";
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
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.label4);
            this.flowLayoutPanel3.Controls.Add(this.forbidDownloadPDF);
            this.flowLayoutPanel3.Controls.Add(this.forbidPrintPDF);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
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
            // AckAlertPanel
            // 
            resources.ApplyResources(this.AckAlertPanel, "AckAlertPanel");
            this.AckAlertPanel.BackColor = System.Drawing.SystemColors.Window;
            this.AckAlertPanel.Controls.Add(this.label5);
            this.AckAlertPanel.Controls.Add(AckAlertDesc);
            this.AckAlertPanel.Controls.Add(this.EnableAckAlertDays);
            this.AckAlertPanel.Controls.Add(this.AckAlertDelays);
            this.AckAlertPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(112)))), ((int)(((byte)(143)))));
            this.AckAlertPanel.Name = "AckAlertPanel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Name = "label5";
            // 
            // EnableAckAlertDays
            // 
            resources.ApplyResources(this.EnableAckAlertDays, "EnableAckAlertDays");
            this.EnableAckAlertDays.ForeColor = System.Drawing.Color.Black;
            this.EnableAckAlertDays.Name = "EnableAckAlertDays";
            this.EnableAckAlertDays.UseVisualStyleBackColor = true;
            this.EnableAckAlertDays.CheckedChanged += new System.EventHandler(this.EnableCheckBoxes);
            // 
            // AckAlertDelays
            // 
            resources.ApplyResources(this.AckAlertDelays, "AckAlertDelays");
            this.AckAlertDelays.Controls.Add(this.AckReminderDays, 1, 1);
            this.AckAlertDelays.Controls.Add(this.AckAlertDays, 1, 0);
            this.AckAlertDelays.Controls.Add(this.label1, 0, 0);
            this.AckAlertDelays.Controls.Add(this.label2, 0, 1);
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
            this.AckReminderDays.ValueChanged += new System.EventHandler(this.SetDirty);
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
            this.AckAlertDays.ValueChanged += new System.EventHandler(this.SetDirty);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.label6);
            this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel5);
            this.flowLayoutPanel4.Controls.Add(this.StorageLocked);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.Name = "label6";
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.label7);
            this.flowLayoutPanel5.Controls.Add(this.StorageMode);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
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
            // LayoutButtons
            // 
            resources.ApplyResources(this.LayoutButtons, "LayoutButtons");
            this.LayoutButtons.Controls.Add(this.SaveBtn);
            this.LayoutButtons.Controls.Add(this.button1);
            this.LayoutButtons.Name = "LayoutButtons";
            // 
            // SaveBtn
            // 
            resources.ApplyResources(this.SaveBtn, "SaveBtn");
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.Save_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Close_Click);
            // 
            // SettingTabs
            // 
            resources.ApplyResources(this.SettingTabs, "SettingTabs");
            this.SettingTabs.Controls.Add(this.TransferSettingsTab);
            this.SettingTabs.Controls.Add(this.ConnexionTab);
            this.SettingTabs.Name = "SettingTabs";
            this.SettingTabs.SelectedIndex = 0;
            this.SettingTabs.Resize += new System.EventHandler(this.SettingTabs_Resize);
            // 
            // TransferSettingsTab
            // 
            this.TransferSettingsTab.Controls.Add(this.LayoutAll);
            resources.ApplyResources(this.TransferSettingsTab, "TransferSettingsTab");
            this.TransferSettingsTab.Name = "TransferSettingsTab";
            this.TransferSettingsTab.UseVisualStyleBackColor = true;
            // 
            // ConnexionTab
            // 
            resources.ApplyResources(this.ConnexionTab, "ConnexionTab");
            this.ConnexionTab.Controls.Add(this.flowLayoutPanel12);
            this.ConnexionTab.Controls.Add(this.ConnexionSettingsContent);
            this.ConnexionTab.Name = "ConnexionTab";
            this.ConnexionTab.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel12
            // 
            resources.ApplyResources(this.flowLayoutPanel12, "flowLayoutPanel12");
            this.flowLayoutPanel12.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel12.Name = "flowLayoutPanel12";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label8);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel7);
            this.flowLayoutPanel1.Controls.Add(this.autoConnect);
            this.flowLayoutPanel1.Controls.Add(this.timeoutCheckbox);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel8);
            this.flowLayoutPanel1.Controls.Add(this.label11);
            this.flowLayoutPanel1.Controls.Add(this.label13);
            this.flowLayoutPanel1.Controls.Add(this.EnableLog);
            this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel11);
            this.flowLayoutPanel1.Controls.Add(this.label12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label8.Name = "label8";
            // 
            // flowLayoutPanel7
            // 
            resources.ApplyResources(this.flowLayoutPanel7, "flowLayoutPanel7");
            this.flowLayoutPanel7.Controls.Add(this.serverLbl);
            this.flowLayoutPanel7.Controls.Add(this.serverTxt);
            this.flowLayoutPanel7.Controls.Add(this.portTxt);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            // 
            // serverLbl
            // 
            resources.ApplyResources(this.serverLbl, "serverLbl");
            this.serverLbl.Name = "serverLbl";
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
            // flowLayoutPanel8
            // 
            resources.ApplyResources(this.flowLayoutPanel8, "flowLayoutPanel8");
            this.flowLayoutPanel8.Controls.Add(this.label9);
            this.flowLayoutPanel8.Controls.Add(this.timeoutDelay);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label11.Name = "label11";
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
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.OrangeRed;
            this.label12.Name = "label12";
            // 
            // ConnexionSettingsContent
            // 
            resources.ApplyResources(this.ConnexionSettingsContent, "ConnexionSettingsContent");
            this.ConnexionSettingsContent.Name = "ConnexionSettingsContent";
            // 
            // SettingContainer
            // 
            resources.ApplyResources(this.SettingContainer, "SettingContainer");
            this.SettingContainer.BackColor = System.Drawing.SystemColors.Control;
            this.SettingContainer.Controls.Add(this.SettingTabs);
            this.SettingContainer.Controls.Add(this.LayoutButtons);
            this.SettingContainer.Controls.Add(this.Version);
            this.SettingContainer.Name = "SettingContainer";
            // 
            // Version
            // 
            resources.ApplyResources(this.Version, "Version");
            this.Version.ForeColor = System.Drawing.Color.RoyalBlue;
            this.Version.Name = "Version";
            // 
            // AdvancedOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.SettingContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedOptions";
            this.LayoutAll.ResumeLayout(false);
            this.LayoutAll.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel10.PerformLayout();
            this.LayoutContentStore.ResumeLayout(false);
            this.LayoutContentStore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentStoreDelay)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.AckAlertPanel.ResumeLayout(false);
            this.AckAlertPanel.PerformLayout();
            this.AckAlertDelays.ResumeLayout(false);
            this.AckAlertDelays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AckReminderDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AckAlertDays)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.LayoutButtons.ResumeLayout(false);
            this.LayoutButtons.PerformLayout();
            this.SettingTabs.ResumeLayout(false);
            this.TransferSettingsTab.ResumeLayout(false);
            this.TransferSettingsTab.PerformLayout();
            this.ConnexionTab.ResumeLayout(false);
            this.ConnexionTab.PerformLayout();
            this.flowLayoutPanel12.ResumeLayout(false);
            this.flowLayoutPanel12.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portTxt)).EndInit();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutDelay)).EndInit();
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel11.PerformLayout();
            this.SettingContainer.ResumeLayout(false);
            this.SettingContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
