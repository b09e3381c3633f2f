namespace OutlookAddinFromAPI
{
    partial class TransferLinkPane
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferLinkPane));
            this.TransferLinkPanel = new System.Windows.Forms.Panel();
            this.ContentPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuccessPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuccessLabel = new System.Windows.Forms.Label();
            this.PasswordWarning = new System.Windows.Forms.Label();
            this.PasswordCopyPanel = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.PasswordCopyTxt = new System.Windows.Forms.Label();
            this.CopyPasswordBtn = new OutlookAddinFromAPI.RoundedButton();
            this.ResetBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CloseBtn = new OutlookAddinFromAPI.RoundedButton();
            this.LoadingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.Loader = new OutlookAddinFromAPI.Components.CircularProgress();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.ErrorLabel = new System.Windows.Forms.Label();
            this.CancelBtn = new OutlookAddinFromAPI.RoundedButton();
            this.CloseErrorBtn = new OutlookAddinFromAPI.RoundedButton();
            this.LinkTransferFormPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TransferTitleBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.TransferTitle = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.AddMessageCB = new System.Windows.Forms.CheckBox();
            this.MessageTextBox = new System.Windows.Forms.RichTextBox();
            this.AddFileZonePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TransferFileDropZone = new OutlookAddinFromAPI.TransferLink.FileDropZone();
            this.FileList = new System.Windows.Forms.FlowLayoutPanel();
            this.FileInTransferLabel = new System.Windows.Forms.Label();
            this.DropFileLabel = new System.Windows.Forms.Label();
            this.AddButtonsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.AddFilesBtn = new OutlookAddinFromAPI.RoundedButton();
            this.AddFolderBtn = new OutlookAddinFromAPI.RoundedButton();
            this.PasswordCB = new System.Windows.Forms.CheckBox();
            this.PasswordPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdTxtBorder = new OutlookAddinFromAPI.RoundedLayoutPanel();
            this.PasswordTxt = new OutlookAddinFromAPI.PlaceholderTextBox();
            this.PwdCondLabel = new System.Windows.Forms.Label();
            this.PwdCondsWrap = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCondWrap1 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond1Label = new System.Windows.Forms.Label();
            this.lengthPix = new System.Windows.Forms.PictureBox();
            this.PwdCondWrap2 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond2Label = new System.Windows.Forms.Label();
            this.upperPix = new System.Windows.Forms.PictureBox();
            this.PwdCondWrap3 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond3Label = new System.Windows.Forms.Label();
            this.lowerPix = new System.Windows.Forms.PictureBox();
            this.PwdCondWrap4 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond4Label = new System.Windows.Forms.Label();
            this.digitPix = new System.Windows.Forms.PictureBox();
            this.PwdCondWrap5 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond5Label = new System.Windows.Forms.Label();
            this.specialPix = new System.Windows.Forms.PictureBox();
            this.PwdCondWrap6 = new System.Windows.Forms.FlowLayoutPanel();
            this.PwdCond6Label = new System.Windows.Forms.Label();
            this.strengthPix = new System.Windows.Forms.PictureBox();
            this.ScoreLabel = new System.Windows.Forms.Label();
            this.SendPwdLabel = new System.Windows.Forms.Label();
            this.GenerateBtn = new OutlookAddinFromAPI.RoundedButton();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.BlueFilesLogo = new System.Windows.Forms.PictureBox();
            this.TransferLinkPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.SuccessPanel.SuspendLayout();
            this.PasswordCopyPanel.SuspendLayout();
            this.LoadingPanel.SuspendLayout();
            this.LinkTransferFormPanel.SuspendLayout();
            this.TransferTitleBorder.SuspendLayout();
            this.AddFileZonePanel.SuspendLayout();
            this.TransferFileDropZone.SuspendLayout();
            this.AddButtonsPanel.SuspendLayout();
            this.PasswordPanel.SuspendLayout();
            this.PwdTxtBorder.SuspendLayout();
            this.PwdCondsWrap.SuspendLayout();
            this.PwdCondWrap1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lengthPix)).BeginInit();
            this.PwdCondWrap2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upperPix)).BeginInit();
            this.PwdCondWrap3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerPix)).BeginInit();
            this.PwdCondWrap4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitPix)).BeginInit();
            this.PwdCondWrap5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.specialPix)).BeginInit();
            this.PwdCondWrap6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.strengthPix)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BlueFilesLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // TransferLinkPanel
            // 
            resources.ApplyResources(this.TransferLinkPanel, "TransferLinkPanel");
            this.TransferLinkPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.TransferLinkPanel.Controls.Add(this.ContentPanel);
            this.TransferLinkPanel.Controls.Add(this.HeaderPanel);
            this.TransferLinkPanel.Name = "TransferLinkPanel";
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.Add(this.SuccessPanel);
            this.ContentPanel.Controls.Add(this.LoadingPanel);
            this.ContentPanel.Controls.Add(this.LinkTransferFormPanel);
            this.ContentPanel.Name = "ContentPanel";
            // 
            // SuccessPanel
            // 
            this.SuccessPanel.Controls.Add(this.SuccessLabel);
            this.SuccessPanel.Controls.Add(this.PasswordWarning);
            this.SuccessPanel.Controls.Add(this.PasswordCopyPanel);
            this.SuccessPanel.Controls.Add(this.CopyPasswordBtn);
            this.SuccessPanel.Controls.Add(this.ResetBtn);
            this.SuccessPanel.Controls.Add(this.CloseBtn);
            resources.ApplyResources(this.SuccessPanel, "SuccessPanel");
            this.SuccessPanel.Name = "SuccessPanel";
            // 
            // SuccessLabel
            // 
            resources.ApplyResources(this.SuccessLabel, "SuccessLabel");
            this.SuccessLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.SuccessLabel.Name = "SuccessLabel";
            // 
            // PasswordWarning
            // 
            resources.ApplyResources(this.PasswordWarning, "PasswordWarning");
            this.PasswordWarning.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.PasswordWarning.Name = "PasswordWarning";
            // 
            // PasswordCopyPanel
            // 
            resources.ApplyResources(this.PasswordCopyPanel, "PasswordCopyPanel");
            this.PasswordCopyPanel.Controls.Add(this.PasswordCopyTxt);
            this.PasswordCopyPanel.CornerRadius = 46;
            this.PasswordCopyPanel.CustomBackColor = System.Drawing.Color.Black;
            this.PasswordCopyPanel.CustomBorderColor = System.Drawing.Color.Black;
            this.PasswordCopyPanel.CustomBorderThickness = 2F;
            this.PasswordCopyPanel.Name = "PasswordCopyPanel";
            // 
            // PasswordCopyTxt
            // 
            resources.ApplyResources(this.PasswordCopyTxt, "PasswordCopyTxt");
            this.PasswordCopyTxt.BackColor = System.Drawing.Color.Transparent;
            this.PasswordCopyTxt.ForeColor = System.Drawing.Color.White;
            this.PasswordCopyTxt.Name = "PasswordCopyTxt";
            // 
            // CopyPasswordBtn
            // 
            resources.ApplyResources(this.CopyPasswordBtn, "CopyPasswordBtn");
            this.CopyPasswordBtn.ButtonColor = System.Drawing.Color.SteelBlue;
            this.CopyPasswordBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.CopyPasswordBtn.ButtonColorHover = System.Drawing.Color.SkyBlue;
            this.CopyPasswordBtn.Name = "CopyPasswordBtn";
            this.CopyPasswordBtn.UseVisualStyleBackColor = true;
            this.CopyPasswordBtn.Click += new System.EventHandler(this.CopyPasswordBtn_Click);
            // 
            // ResetBtn
            // 
            resources.ApplyResources(this.ResetBtn, "ResetBtn");
            this.ResetBtn.BackColor = System.Drawing.Color.Silver;
            this.ResetBtn.ButtonColor = System.Drawing.Color.SteelBlue;
            this.ResetBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.ResetBtn.ButtonColorHover = System.Drawing.Color.SkyBlue;
            this.ResetBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResetBtn.ForeColor = System.Drawing.Color.Black;
            this.ResetBtn.Name = "ResetBtn";
            this.ResetBtn.UseVisualStyleBackColor = false;
            this.ResetBtn.Click += new System.EventHandler(this.ResetBtn_Click);
            // 
            // CloseBtn
            // 
            resources.ApplyResources(this.CloseBtn, "CloseBtn");
            this.CloseBtn.BackColor = System.Drawing.Color.Silver;
            this.CloseBtn.ButtonColor = System.Drawing.Color.DimGray;
            this.CloseBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.CloseBtn.ButtonColorHover = System.Drawing.Color.Gray;
            this.CloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseBtn.ForeColor = System.Drawing.Color.Black;
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.UseVisualStyleBackColor = false;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // LoadingPanel
            // 
            resources.ApplyResources(this.LoadingPanel, "LoadingPanel");
            this.LoadingPanel.Controls.Add(this.Loader);
            this.LoadingPanel.Controls.Add(this.ProgressLabel);
            this.LoadingPanel.Controls.Add(this.ErrorLabel);
            this.LoadingPanel.Controls.Add(this.CancelBtn);
            this.LoadingPanel.Controls.Add(this.CloseErrorBtn);
            this.LoadingPanel.Name = "LoadingPanel";
            // 
            // Loader
            // 
            resources.ApplyResources(this.Loader, "Loader");
            this.Loader.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Liner;
            this.Loader.AnimationSpeed = 500;
            this.Loader.BackColor = System.Drawing.Color.Transparent;
            this.Loader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Loader.InnerColor = System.Drawing.Color.AliceBlue;
            this.Loader.InnerMargin = 2;
            this.Loader.InnerWidth = -1;
            this.Loader.MarqueeAnimationSpeed = 2000;
            this.Loader.Name = "Loader";
            this.Loader.OuterColor = System.Drawing.Color.AliceBlue;
            this.Loader.OuterMargin = -25;
            this.Loader.OuterWidth = 26;
            this.Loader.ProgressColor = System.Drawing.Color.SteelBlue;
            this.Loader.ProgressWidth = 16;
            this.Loader.SecondaryFont = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.Loader.StartAngle = 270;
            this.Loader.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.Loader.SubscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.Loader.SubscriptMargin = new System.Windows.Forms.Padding(10, -35, 0, 0);
            this.Loader.SubscriptText = ".23";
            this.Loader.SuperscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.Loader.SuperscriptMargin = new System.Windows.Forms.Padding(10, 35, 0, 0);
            this.Loader.SuperscriptText = "";
            this.Loader.TextMargin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.Loader.Value = 68;
            // 
            // ProgressLabel
            // 
            resources.ApplyResources(this.ProgressLabel, "ProgressLabel");
            this.ProgressLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ProgressLabel.Name = "ProgressLabel";
            // 
            // ErrorLabel
            // 
            resources.ApplyResources(this.ErrorLabel, "ErrorLabel");
            this.ErrorLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.ErrorLabel.Name = "ErrorLabel";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackColor = System.Drawing.Color.Silver;
            this.CancelBtn.ButtonColor = System.Drawing.Color.DimGray;
            this.CancelBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.CancelBtn.ButtonColorHover = System.Drawing.Color.Gray;
            this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CancelBtn.ForeColor = System.Drawing.Color.Black;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // CloseErrorBtn
            // 
            resources.ApplyResources(this.CloseErrorBtn, "CloseErrorBtn");
            this.CloseErrorBtn.BackColor = System.Drawing.Color.Silver;
            this.CloseErrorBtn.ButtonColor = System.Drawing.Color.OrangeRed;
            this.CloseErrorBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.CloseErrorBtn.ButtonColorHover = System.Drawing.Color.Chocolate;
            this.CloseErrorBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseErrorBtn.ForeColor = System.Drawing.Color.Black;
            this.CloseErrorBtn.Name = "CloseErrorBtn";
            this.CloseErrorBtn.UseVisualStyleBackColor = false;
            this.CloseErrorBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // LinkTransferFormPanel
            // 
            resources.ApplyResources(this.LinkTransferFormPanel, "LinkTransferFormPanel");
            this.LinkTransferFormPanel.Controls.Add(this.TransferTitleBorder);
            this.LinkTransferFormPanel.Controls.Add(this.AddMessageCB);
            this.LinkTransferFormPanel.Controls.Add(this.MessageTextBox);
            this.LinkTransferFormPanel.Controls.Add(this.AddFileZonePanel);
            this.LinkTransferFormPanel.Controls.Add(this.PasswordCB);
            this.LinkTransferFormPanel.Controls.Add(this.PasswordPanel);
            this.LinkTransferFormPanel.Controls.Add(this.GenerateBtn);
            this.LinkTransferFormPanel.Name = "LinkTransferFormPanel";
            // 
            // TransferTitleBorder
            // 
            resources.ApplyResources(this.TransferTitleBorder, "TransferTitleBorder");
            this.TransferTitleBorder.BackColor = System.Drawing.Color.Transparent;
            this.TransferTitleBorder.Controls.Add(this.TransferTitle);
            this.TransferTitleBorder.CornerRadius = 5;
            this.TransferTitleBorder.CustomBackColor = System.Drawing.Color.White;
            this.TransferTitleBorder.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.TransferTitleBorder.CustomBorderThickness = 2F;
            this.TransferTitleBorder.Name = "TransferTitleBorder";
            // 
            // TransferTitle
            // 
            resources.ApplyResources(this.TransferTitle, "TransferTitle");
            this.TransferTitle.BackColor = System.Drawing.Color.White;
            this.TransferTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TransferTitle.Name = "TransferTitle";
            this.TransferTitle.TextChanged += new System.EventHandler(this.MessageTextBox_TextChanged);
            // 
            // AddMessageCB
            // 
            resources.ApplyResources(this.AddMessageCB, "AddMessageCB");
            this.AddMessageCB.ForeColor = System.Drawing.Color.Black;
            this.AddMessageCB.Name = "AddMessageCB";
            this.AddMessageCB.UseVisualStyleBackColor = true;
            this.AddMessageCB.CheckedChanged += new System.EventHandler(this.AddMessageCB_CheckedChanged);
            // 
            // MessageTextBox
            // 
            resources.ApplyResources(this.MessageTextBox, "MessageTextBox");
            this.MessageTextBox.Name = "MessageTextBox";
            this.MessageTextBox.TextChanged += new System.EventHandler(this.MessageTextBox_TextChanged);
            // 
            // AddFileZonePanel
            // 
            resources.ApplyResources(this.AddFileZonePanel, "AddFileZonePanel");
            this.AddFileZonePanel.BackColor = System.Drawing.Color.White;
            this.AddFileZonePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AddFileZonePanel.Controls.Add(this.TransferFileDropZone);
            this.AddFileZonePanel.Controls.Add(this.FileInTransferLabel);
            this.AddFileZonePanel.Controls.Add(this.DropFileLabel);
            this.AddFileZonePanel.Controls.Add(this.AddButtonsPanel);
            this.AddFileZonePanel.Name = "AddFileZonePanel";
            // 
            // TransferFileDropZone
            // 
            this.TransferFileDropZone.AllowDrop = true;
            resources.ApplyResources(this.TransferFileDropZone, "TransferFileDropZone");
            this.TransferFileDropZone.BackColor = System.Drawing.Color.White;
            this.TransferFileDropZone.Controls.Add(this.FileList);
            this.TransferFileDropZone.Name = "TransferFileDropZone";
            // 
            // FileList
            // 
            resources.ApplyResources(this.FileList, "FileList");
            this.FileList.BackColor = System.Drawing.Color.Transparent;
            this.FileList.Name = "FileList";
            // 
            // FileInTransferLabel
            // 
            resources.ApplyResources(this.FileInTransferLabel, "FileInTransferLabel");
            this.FileInTransferLabel.BackColor = System.Drawing.Color.Transparent;
            this.FileInTransferLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FileInTransferLabel.Name = "FileInTransferLabel";
            // 
            // DropFileLabel
            // 
            resources.ApplyResources(this.DropFileLabel, "DropFileLabel");
            this.DropFileLabel.ForeColor = System.Drawing.Color.Black;
            this.DropFileLabel.Name = "DropFileLabel";
            // 
            // AddButtonsPanel
            // 
            resources.ApplyResources(this.AddButtonsPanel, "AddButtonsPanel");
            this.AddButtonsPanel.Controls.Add(this.AddFilesBtn);
            this.AddButtonsPanel.Controls.Add(this.AddFolderBtn);
            this.AddButtonsPanel.Name = "AddButtonsPanel";
            // 
            // AddFilesBtn
            // 
            resources.ApplyResources(this.AddFilesBtn, "AddFilesBtn");
            this.AddFilesBtn.BackColor = System.Drawing.Color.SteelBlue;
            this.AddFilesBtn.ButtonColor = System.Drawing.Color.SteelBlue;
            this.AddFilesBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.AddFilesBtn.ButtonColorHover = System.Drawing.Color.SkyBlue;
            this.AddFilesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddFilesBtn.Name = "AddFilesBtn";
            this.AddFilesBtn.UseVisualStyleBackColor = false;
            this.AddFilesBtn.Click += new System.EventHandler(this.AddFilesBtn_Click);
            // 
            // AddFolderBtn
            // 
            resources.ApplyResources(this.AddFolderBtn, "AddFolderBtn");
            this.AddFolderBtn.BackColor = System.Drawing.Color.SteelBlue;
            this.AddFolderBtn.ButtonColor = System.Drawing.Color.SteelBlue;
            this.AddFolderBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.AddFolderBtn.ButtonColorHover = System.Drawing.Color.SkyBlue;
            this.AddFolderBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddFolderBtn.Name = "AddFolderBtn";
            this.AddFolderBtn.UseVisualStyleBackColor = false;
            this.AddFolderBtn.Click += new System.EventHandler(this.AddFolderBtn_Click);
            // 
            // PasswordCB
            // 
            resources.ApplyResources(this.PasswordCB, "PasswordCB");
            this.PasswordCB.ForeColor = System.Drawing.Color.Black;
            this.PasswordCB.Name = "PasswordCB";
            this.PasswordCB.UseVisualStyleBackColor = true;
            this.PasswordCB.CheckedChanged += new System.EventHandler(this.PasswordCB_CheckedChanged);
            // 
            // PasswordPanel
            // 
            resources.ApplyResources(this.PasswordPanel, "PasswordPanel");
            this.PasswordPanel.BackColor = System.Drawing.Color.Transparent;
            this.PasswordPanel.Controls.Add(this.PwdTxtBorder);
            this.PasswordPanel.Controls.Add(this.PwdCondLabel);
            this.PasswordPanel.Controls.Add(this.PwdCondsWrap);
            this.PasswordPanel.Controls.Add(this.ScoreLabel);
            this.PasswordPanel.Controls.Add(this.SendPwdLabel);
            this.PasswordPanel.Name = "PasswordPanel";
            // 
            // PwdTxtBorder
            // 
            resources.ApplyResources(this.PwdTxtBorder, "PwdTxtBorder");
            this.PwdTxtBorder.BackColor = System.Drawing.Color.Transparent;
            this.PwdTxtBorder.Controls.Add(this.PasswordTxt);
            this.PwdTxtBorder.CornerRadius = 5;
            this.PwdTxtBorder.CustomBackColor = System.Drawing.Color.White;
            this.PwdTxtBorder.CustomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.PwdTxtBorder.CustomBorderThickness = 2F;
            this.PwdTxtBorder.Name = "PwdTxtBorder";
            // 
            // PasswordTxt
            // 
            resources.ApplyResources(this.PasswordTxt, "PasswordTxt");
            this.PasswordTxt.BackColor = System.Drawing.Color.White;
            this.PasswordTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PasswordTxt.Name = "PasswordTxt";
            this.PasswordTxt.TextChanged += new System.EventHandler(this.PasswordTxt_TextChanged);
            // 
            // PwdCondLabel
            // 
            resources.ApplyResources(this.PwdCondLabel, "PwdCondLabel");
            this.PwdCondLabel.ForeColor = System.Drawing.Color.Black;
            this.PwdCondLabel.Name = "PwdCondLabel";
            // 
            // PwdCondsWrap
            // 
            resources.ApplyResources(this.PwdCondsWrap, "PwdCondsWrap");
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap1);
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap2);
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap3);
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap4);
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap5);
            this.PwdCondsWrap.Controls.Add(this.PwdCondWrap6);
            this.PwdCondsWrap.Name = "PwdCondsWrap";
            // 
            // PwdCondWrap1
            // 
            resources.ApplyResources(this.PwdCondWrap1, "PwdCondWrap1");
            this.PwdCondWrap1.Controls.Add(this.PwdCond1Label);
            this.PwdCondWrap1.Controls.Add(this.lengthPix);
            this.PwdCondWrap1.Name = "PwdCondWrap1";
            // 
            // PwdCond1Label
            // 
            resources.ApplyResources(this.PwdCond1Label, "PwdCond1Label");
            this.PwdCond1Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond1Label.Name = "PwdCond1Label";
            // 
            // lengthPix
            // 
            this.lengthPix.BackgroundImage = global::OutlookAddinFromAPI.Properties.Resources.ico_error;
            resources.ApplyResources(this.lengthPix, "lengthPix");
            this.lengthPix.Name = "lengthPix";
            this.lengthPix.TabStop = false;
            // 
            // PwdCondWrap2
            // 
            resources.ApplyResources(this.PwdCondWrap2, "PwdCondWrap2");
            this.PwdCondWrap2.Controls.Add(this.PwdCond2Label);
            this.PwdCondWrap2.Controls.Add(this.upperPix);
            this.PwdCondWrap2.Name = "PwdCondWrap2";
            // 
            // PwdCond2Label
            // 
            resources.ApplyResources(this.PwdCond2Label, "PwdCond2Label");
            this.PwdCond2Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond2Label.Name = "PwdCond2Label";
            // 
            // upperPix
            // 
            resources.ApplyResources(this.upperPix, "upperPix");
            this.upperPix.Name = "upperPix";
            this.upperPix.TabStop = false;
            // 
            // PwdCondWrap3
            // 
            resources.ApplyResources(this.PwdCondWrap3, "PwdCondWrap3");
            this.PwdCondWrap3.Controls.Add(this.PwdCond3Label);
            this.PwdCondWrap3.Controls.Add(this.lowerPix);
            this.PwdCondWrap3.Name = "PwdCondWrap3";
            // 
            // PwdCond3Label
            // 
            resources.ApplyResources(this.PwdCond3Label, "PwdCond3Label");
            this.PwdCond3Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond3Label.Name = "PwdCond3Label";
            // 
            // lowerPix
            // 
            resources.ApplyResources(this.lowerPix, "lowerPix");
            this.lowerPix.Name = "lowerPix";
            this.lowerPix.TabStop = false;
            // 
            // PwdCondWrap4
            // 
            resources.ApplyResources(this.PwdCondWrap4, "PwdCondWrap4");
            this.PwdCondWrap4.Controls.Add(this.PwdCond4Label);
            this.PwdCondWrap4.Controls.Add(this.digitPix);
            this.PwdCondWrap4.Name = "PwdCondWrap4";
            // 
            // PwdCond4Label
            // 
            resources.ApplyResources(this.PwdCond4Label, "PwdCond4Label");
            this.PwdCond4Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond4Label.Name = "PwdCond4Label";
            // 
            // digitPix
            // 
            resources.ApplyResources(this.digitPix, "digitPix");
            this.digitPix.Name = "digitPix";
            this.digitPix.TabStop = false;
            // 
            // PwdCondWrap5
            // 
            resources.ApplyResources(this.PwdCondWrap5, "PwdCondWrap5");
            this.PwdCondWrap5.Controls.Add(this.PwdCond5Label);
            this.PwdCondWrap5.Controls.Add(this.specialPix);
            this.PwdCondWrap5.Name = "PwdCondWrap5";
            // 
            // PwdCond5Label
            // 
            resources.ApplyResources(this.PwdCond5Label, "PwdCond5Label");
            this.PwdCond5Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond5Label.Name = "PwdCond5Label";
            // 
            // specialPix
            // 
            resources.ApplyResources(this.specialPix, "specialPix");
            this.specialPix.Name = "specialPix";
            this.specialPix.TabStop = false;
            // 
            // PwdCondWrap6
            // 
            resources.ApplyResources(this.PwdCondWrap6, "PwdCondWrap6");
            this.PwdCondWrap6.Controls.Add(this.PwdCond6Label);
            this.PwdCondWrap6.Controls.Add(this.strengthPix);
            this.PwdCondWrap6.Name = "PwdCondWrap6";
            // 
            // PwdCond6Label
            // 
            resources.ApplyResources(this.PwdCond6Label, "PwdCond6Label");
            this.PwdCond6Label.ForeColor = System.Drawing.Color.Black;
            this.PwdCond6Label.Name = "PwdCond6Label";
            // 
            // strengthPix
            // 
            resources.ApplyResources(this.strengthPix, "strengthPix");
            this.strengthPix.Name = "strengthPix";
            this.strengthPix.TabStop = false;
            // 
            // ScoreLabel
            // 
            resources.ApplyResources(this.ScoreLabel, "ScoreLabel");
            this.ScoreLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ScoreLabel.Name = "ScoreLabel";
            // 
            // SendPwdLabel
            // 
            resources.ApplyResources(this.SendPwdLabel, "SendPwdLabel");
            this.SendPwdLabel.ForeColor = System.Drawing.Color.OrangeRed;
            this.SendPwdLabel.Name = "SendPwdLabel";
            // 
            // GenerateBtn
            // 
            resources.ApplyResources(this.GenerateBtn, "GenerateBtn");
            this.GenerateBtn.BackColor = System.Drawing.Color.SteelBlue;
            this.GenerateBtn.ButtonColor = System.Drawing.Color.SteelBlue;
            this.GenerateBtn.ButtonColorDisabled = System.Drawing.Color.Gray;
            this.GenerateBtn.ButtonColorHover = System.Drawing.Color.SkyBlue;
            this.GenerateBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GenerateBtn.Name = "GenerateBtn";
            this.GenerateBtn.UseVisualStyleBackColor = false;
            this.GenerateBtn.Click += new System.EventHandler(this.GenerateBtn_Click);
            // 
            // HeaderPanel
            // 
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            this.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.HeaderPanel.Controls.Add(this.BlueFilesLogo);
            this.HeaderPanel.Name = "HeaderPanel";
            // 
            // BlueFilesLogo
            // 
            resources.ApplyResources(this.BlueFilesLogo, "BlueFilesLogo");
            this.BlueFilesLogo.Image = global::OutlookAddinFromAPI.Properties.Resources.logo_bluefiles_300x77;
            this.BlueFilesLogo.Name = "BlueFilesLogo";
            this.BlueFilesLogo.TabStop = false;
            // 
            // TransferLinkPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.Controls.Add(this.TransferLinkPanel);
            this.Name = "TransferLinkPane";
            this.SizeChanged += new System.EventHandler(this.TransferLinkPane_SizeChanged);
            this.TransferLinkPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.SuccessPanel.ResumeLayout(false);
            this.SuccessPanel.PerformLayout();
            this.PasswordCopyPanel.ResumeLayout(false);
            this.PasswordCopyPanel.PerformLayout();
            this.LoadingPanel.ResumeLayout(false);
            this.LoadingPanel.PerformLayout();
            this.LinkTransferFormPanel.ResumeLayout(false);
            this.LinkTransferFormPanel.PerformLayout();
            this.TransferTitleBorder.ResumeLayout(false);
            this.AddFileZonePanel.ResumeLayout(false);
            this.AddFileZonePanel.PerformLayout();
            this.TransferFileDropZone.ResumeLayout(false);
            this.TransferFileDropZone.PerformLayout();
            this.AddButtonsPanel.ResumeLayout(false);
            this.AddButtonsPanel.PerformLayout();
            this.PasswordPanel.ResumeLayout(false);
            this.PasswordPanel.PerformLayout();
            this.PwdTxtBorder.ResumeLayout(false);
            this.PwdCondsWrap.ResumeLayout(false);
            this.PwdCondsWrap.PerformLayout();
            this.PwdCondWrap1.ResumeLayout(false);
            this.PwdCondWrap1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lengthPix)).EndInit();
            this.PwdCondWrap2.ResumeLayout(false);
            this.PwdCondWrap2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upperPix)).EndInit();
            this.PwdCondWrap3.ResumeLayout(false);
            this.PwdCondWrap3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerPix)).EndInit();
            this.PwdCondWrap4.ResumeLayout(false);
            this.PwdCondWrap4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitPix)).EndInit();
            this.PwdCondWrap5.ResumeLayout(false);
            this.PwdCondWrap5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.specialPix)).EndInit();
            this.PwdCondWrap6.ResumeLayout(false);
            this.PwdCondWrap6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.strengthPix)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BlueFilesLogo)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel TransferLinkPanel;
        private System.Windows.Forms.PictureBox BlueFilesLogo;
        private System.Windows.Forms.Panel HeaderPanel;
        private System.Windows.Forms.FlowLayoutPanel ContentPanel;
        private System.Windows.Forms.FlowLayoutPanel LinkTransferFormPanel;
        private System.Windows.Forms.CheckBox AddMessageCB;
        private System.Windows.Forms.RichTextBox MessageTextBox;
        private System.Windows.Forms.FlowLayoutPanel AddFileZonePanel;
        private OutlookAddinFromAPI.TransferLink.FileDropZone TransferFileDropZone;
        private System.Windows.Forms.FlowLayoutPanel FileList;
        private System.Windows.Forms.Label FileInTransferLabel;
        private System.Windows.Forms.Label DropFileLabel;
        private System.Windows.Forms.FlowLayoutPanel AddButtonsPanel;
        private RoundedButton AddFilesBtn;
        private RoundedButton AddFolderBtn;
        private System.Windows.Forms.CheckBox PasswordCB;
        private System.Windows.Forms.FlowLayoutPanel PasswordPanel;
        private RoundedLayoutPanel PwdTxtBorder;
        private PlaceholderTextBox PasswordTxt;
        private System.Windows.Forms.Label PwdCondLabel;
        private System.Windows.Forms.FlowLayoutPanel PwdCondsWrap;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap1;
        private System.Windows.Forms.Label PwdCond1Label;
        private System.Windows.Forms.PictureBox lengthPix;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap2;
        private System.Windows.Forms.Label PwdCond2Label;
        private System.Windows.Forms.PictureBox upperPix;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap3;
        private System.Windows.Forms.Label PwdCond3Label;
        private System.Windows.Forms.PictureBox lowerPix;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap4;
        private System.Windows.Forms.Label PwdCond4Label;
        private System.Windows.Forms.PictureBox digitPix;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap5;
        private System.Windows.Forms.Label PwdCond5Label;
        private System.Windows.Forms.PictureBox specialPix;
        private System.Windows.Forms.FlowLayoutPanel PwdCondWrap6;
        private System.Windows.Forms.Label PwdCond6Label;
        private System.Windows.Forms.PictureBox strengthPix;
        private System.Windows.Forms.Label ScoreLabel;
        private System.Windows.Forms.Label SendPwdLabel;
        private RoundedButton GenerateBtn;
        private System.Windows.Forms.FlowLayoutPanel LoadingPanel;
        private OutlookAddinFromAPI.Components.CircularProgress Loader;
        private RoundedButton CancelBtn;
        private RoundedLayoutPanel TransferTitleBorder;
        private PlaceholderTextBox TransferTitle;
        private System.Windows.Forms.Label ProgressLabel;
        private System.Windows.Forms.FlowLayoutPanel SuccessPanel;
        private RoundedButton CloseBtn;
        private System.Windows.Forms.Label SuccessLabel;
        private System.Windows.Forms.Label ErrorLabel;
        private RoundedButton CloseErrorBtn;
        private RoundedButton ResetBtn;
        private System.Windows.Forms.Label PasswordWarning;
        private RoundedLayoutPanel PasswordCopyPanel;
        private System.Windows.Forms.Label PasswordCopyTxt;
        private RoundedButton CopyPasswordBtn;
    }
}
