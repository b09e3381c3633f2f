/*
 * Loads each setting into the controls in the constructor, from LorvoNoSettings or from
 * server-imposed values on BlueFilesContext.MainContext, which lock the matching control and show
 * its warning label. Nearly every control's change event runs SetDirty, so Save stays disabled
 * until the user edits something. Save_Click first validates the log folder and the alert delays,
 * then writes every value under LorvoNoSettings.SettingsPublicLock and calls LorvoNoSettings.Save.
 * After that, if a context was passed in, it pushes the changed storage delay, zip and PDF flags
 * onto that context.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace OutlookAddinFromAPI
{
    partial class AdvancedOptions : Form
    {
        /// <summary>
        /// May be null; it is read only after a save, to update a live context.
        /// </summary>
        private BlueFilesContext context;

        public AdvancedOptions(BlueFilesContext context = null)
        {
            this.InitializeComponent();
            this.context = context;

            // Caps the tab height at 75% of the primary screen height while keeping the designer
            // width, e.g. a 1080-pixel screen gives 1080 * 75 / 100 = 810.
            this.SettingTabs.MaximumSize = new System.Drawing.Size(SettingTabs.Size.Width, Screen.PrimaryScreen.Bounds.Height * 75 / 100);

            // A server value of 0 means nothing is imposed; any other value is used directly as
            // the selected index, and SelectedIndex throws ArgumentOutOfRangeException outside the
            // three designer items.
            if (BlueFilesContext.MainContext.AutoSetLorvoNoFromServer == 0)
            {
                AutoSetLorvoNo.SelectedIndex = LorvoNoSettings.GetIntSetting("autoSetBlueFiles");
            } else
            {
                this.AutoSetLorvoNo.SelectedIndex = BlueFilesContext.MainContext.AutoSetLorvoNoFromServer;
                this.AutoSetLorvoNo.Enabled = false;
                this.WarningAutoSet.Visible = true;
            }

            // A server value of 1 forces the box checked, and any other nonzero value forces it
            // unchecked.
            if (BlueFilesContext.MainContext.ConfirmAutoSetLorvoNoFromServer == 0)
            {
                this.ConfirmAutoSet.Checked = LorvoNoSettings.GetBoolSetting("confirmAutoSetBlueFiles");
            } else
            {
                // force confirm preference from server
                this.ConfirmAutoSet.Checked = BlueFilesContext.MainContext.ConfirmAutoSetLorvoNoFromServer == 1;
                this.ConfirmAutoSet.Enabled = false;
                this.WarningConfirmAutoSet.Visible = true;
            }

            if (BlueFilesContext.MainContext.DisplayForceLorvoNoBannerFromServer == 0)
            {
                this.DisplayForceBFBanner.Checked = LorvoNoSettings.GetBoolSetting("displayForceBlueFilesBanner");
            } else
            {
                this.DisplayForceBFBanner.Checked = BlueFilesContext.MainContext.DisplayForceLorvoNoBannerFromServer == 1;
                this.DisplayForceBFBanner.Enabled = false;
                this.WarningDisplayForceBFBanner.Visible = true;
            }


            // Maximum must be set before Value at the next step, because a NumericUpDown rejects
            // values above its Maximum; 0 or a negative server limit falls back to 365.
            if (BlueFilesContext.MainContext.MaxStorageDelay > 0)
            {
                this.ContentStoreDelay.Maximum = BlueFilesContext.MainContext.MaxStorageDelay;
            }
            else
            {
                this.ContentStoreDelay.Maximum = 365;
            }

            this.AllowReply.Checked = LorvoNoSettings.GetBoolSetting("allowReply");

            if (LorvoNoSettings.GetIntSetting("contentStoreDelay") > 0)
            {
                this.EnableContentStoreDelay.Checked = true;
                this.ContentStoreDelay.Enabled = true;
                // Clamps the stored delay into 1..Maximum, e.g. a stored 500 with a server limit
                // of 30 shows 30.
                this.ContentStoreDelay.Value = Math.Min(Math.Max(LorvoNoSettings.GetIntSetting("contentStoreDelay"), 1) , this.ContentStoreDelay.Maximum);
            } 
            else
            {
                this.EnableContentStoreDelay.Checked = false;
                this.ContentStoreDelay.Enabled = false;
                this.ContentStoreDelay.Value = 1;
            }
            
            this.ZipContent.Checked = LorvoNoSettings.GetBoolSetting("zipContent");

            // These stored delays are assigned unclamped, so they must already lie within the
            // controls' ranges (minimum 2 for the alert, 1 for the reminder).
            if (LorvoNoSettings.GetIntSetting("expireAlertDelay") > 0)
            {
                this.EnableAckAlertDays.Checked = true;
                this.AckAlertDays.Enabled = true;
                this.AckAlertDays.Value = LorvoNoSettings.GetIntSetting("expireAlertDelay");
                this.AckReminderDays.Enabled = true;
                this.AckReminderDays.Value = LorvoNoSettings.GetIntSetting("expireReminderDelay");
            }
            else
            {
                this.EnableAckAlertDays.Checked = false;
                this.AckAlertDays.Enabled = false;
                this.AckAlertDays.Value = 2;
                this.AckReminderDays.Enabled = false;
                this.AckReminderDays.Value = 1;
            }

            this.createBPCB.Checked = LorvoNoSettings.GetBoolSetting("mustCreateBP");
            this.setPwdCB.Checked = LorvoNoSettings.GetBoolSetting("askPwdForNonBP");
            this.forbidDownloadPDF.Checked = LorvoNoSettings.GetBoolSetting("forbidDownloadPDF");
            this.forbidPrintPDF.Checked = LorvoNoSettings.GetBoolSetting("forbidPrintPDF");

            // Overrides the preferences read just above: 1 forces the password box off, 2 and 3
            // force both boxes on, and 0 or any other value leaves them editable.
            switch (BlueFilesContext.MainContext.ContentProtection)
            {
                case 1:
                    this.setPwdCB.Checked = false;
                    this.setPwdCB.Enabled = false;
                    this.createBPCB.Checked = true;
                    this.createBPCB.Enabled = false;
                    this.ContentProtectionLocked.Visible = true;
                    break;
                case 2:
                    this.setPwdCB.Checked = true;
                    this.setPwdCB.Enabled = false;
                    this.createBPCB.Checked = true;
                    this.createBPCB.Enabled = false;
                    this.ContentProtectionLocked.Visible = true;
                    break;
                case 3:
                    this.setPwdCB.Checked = true;
                    this.setPwdCB.Enabled = false;
                    this.createBPCB.Checked = true;
                    this.createBPCB.Enabled = false;
                    this.ContentProtectionLocked.Visible = true;
                    break;
                case 0 : break;
            }

            // The server rule is shifted by one, so rule 0 selects the second of the four designer
            // items.
            if (BlueFilesContext.MainContext.LockServerStorageRule)
            {
                StorageMode.SelectedIndex = BlueFilesContext.MainContext.ServerStorageRule + 1;
                StorageMode.Enabled = false;

                StorageLocked.Visible = true;
            } else
            {
                StorageMode.SelectedIndex = LorvoNoSettings.GetIntSetting("storageMode");
            }

            // Matches the startup state to forbidDownloadPDF_CheckedChanged: print can only be
            // forbidden when download is.
            if (!this.forbidDownloadPDF.Checked)
                this.forbidPrintPDF.Enabled = false;


            this.serverTxt.Text = LorvoNoSettings.GetStringSetting("server");
            // Port must lie within 0..65535, the range the designer sets.
            this.portTxt.Value = LorvoNoSettings.GetIntSetting("port");
            this.timeoutCheckbox.Checked = LorvoNoSettings.GetBoolSetting("timeoutEnable");
            // Raised to at least 1 to satisfy the control's Minimum, e.g. a stored 0 shows 1.
            this.timeoutDelay.Value = Math.Max(LorvoNoSettings.GetIntSetting("timeoutDelay"), 1);

            this.autoConnect.Checked = LorvoNoSettings.GetBoolSetting("authOnStartup");

            this.EnableLog.Checked = LorvoNoSettings.GetBoolSetting("activateLog");
            // The log path is only loaded when logging is on; otherwise the text box keeps its
            // designer text.
            if (this.EnableLog.Checked)
            {
                this.LogPath.Text = LorvoNoSettings.GetStringSetting("logPath");
                this.BrowseLogPath.Enabled = true;
                this.LogPath.Enabled = true;
            }

            // Every assignment above fires SetDirty through the designer handlers, so Save is
            // reset here as the last step.
            this.SaveBtn.Enabled = false;

            this.Version.Text = Properties.Resources.Version + ThisAddIn.Version;
        }

        /// <summary>
        /// Returns false after showing a message when alerts are enabled and the alert delay is
        /// below the reminder delay; equal values, e.g. 5 and 5, pass.
        /// </summary>
        private bool CheckAlertDelays()
        {
            int expireAlertDelay = (int) AckAlertDays.Value;
            int expireReminderDelay = (int) AckReminderDays.Value;

            if (this.EnableAckAlertDays.Checked && expireAlertDelay < expireReminderDelay)
            {
                MessageBox.Show(Properties.Resources.ExpireAlertLtReminder);
                return false;                
            }
            return true;
        }

        /// <summary>
        /// Shared change handler; it only enables Save and never saves by itself.
        /// </summary>
        private void SetDirty(object sender, EventArgs e)
        {
            this.SaveBtn.Enabled = true;
        }

        /// <summary>
        /// Unchecking download also unchecks and disables print, so print is never forbidden while
        /// download is allowed.
        /// </summary>
        private void forbidDownloadPDF_CheckedChanged(object sender, EventArgs e)
        {
            this.SetDirty(sender, e);
            this.forbidPrintPDF.Enabled = this.forbidDownloadPDF.Checked;
            if (!this.forbidDownloadPDF.Checked)
                this.forbidPrintPDF.Checked = false;

        }

        /// <summary>
        /// Shared by both enable checkboxes, so it recomputes all three numeric controls whichever
        /// box changed.
        /// </summary>
        private void EnableCheckBoxes(object sender, EventArgs e)
        {
            this.ContentStoreDelay.Enabled = EnableContentStoreDelay.Checked;
            this.AckAlertDays.Enabled = EnableAckAlertDays.Checked;
            this.AckReminderDays.Enabled = EnableAckAlertDays.Checked;
            this.SetDirty(sender, e);
        }
        /// <summary>
        /// Validation runs before the lock, and any failure returns with nothing written.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            //Check before entering the critical zone
            if (this.EnableLog.Checked)
            {
                if (!Directory.Exists(this.LogPath.Text))
                {
                    MessageBox.Show(Properties.Resources.DirLogNotExists);
                    return;
                }

                // Directory.Exists already passed, so this attribute check guards the case where
                // the path is not a directory.
                if ((File.GetAttributes(this.LogPath.Text) & FileAttributes.Directory) != FileAttributes.Directory)
                {
                    MessageBox.Show(Properties.Resources.DirLogIsNotDir);
                    return;
                }
            }

            // Returns while Save stays enabled, so the user can correct the delays and retry.
            if (EnableAckAlertDays.Checked && !CheckAlertDelays())
            {
                return;
            }

            //Critical zone
            bool storageDelayChanged = false;
            bool zipContentChanged = false;
            bool allowDownloadPDFChanged = false;
            bool allowPrintPDFChanged = false;
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                // Compares before the write below, treating a disabled delay as 0, so the flag
                // records whether the stored value really changes.
                if ( (this.EnableContentStoreDelay.Checked && LorvoNoSettings.GetIntSetting("contentStoreDelay") != this.ContentStoreDelay.Value ) ||
                    (!this.EnableContentStoreDelay.Checked && LorvoNoSettings.GetIntSetting("contentStoreDelay") != 0 ) )
                    storageDelayChanged = true;

                if (this.EnableContentStoreDelay.Checked)
                    LorvoNoSettings.SetIntSetting("contentStoreDelay", (int)this.ContentStoreDelay.Value);
                else
                    LorvoNoSettings.SetIntSetting("contentStoreDelay", 0);

                // Disabled alerts are stored as 0 for both delays, which the constructor reads
                // back as disabled.
                if (this.EnableAckAlertDays.Checked)
                {
                    LorvoNoSettings.SetIntSetting("expireAlertDelay", (int)this.AckAlertDays.Value);
                    LorvoNoSettings.SetIntSetting("expireReminderDelay", (int)this.AckReminderDays.Value);
                } else
                {
                    LorvoNoSettings.SetIntSetting("expireAlertDelay", 0);
                    LorvoNoSettings.SetIntSetting("expireReminderDelay", 0);
                }

                // Only written when the server imposes no protection, so values forced into the
                // locked boxes are never persisted.
                if (BlueFilesContext.MainContext.ContentProtection == 0)
                {
                    LorvoNoSettings.SetBoolSetting("mustCreateBP", this.createBPCB.Checked);
                    LorvoNoSettings.SetBoolSetting("askPwdForNonBP", this.setPwdCB.Checked);
                }

                // Both flags are computed before the stored values are overwritten just below.
                if (LorvoNoSettings.GetBoolSetting("forbidDownloadPDF") != this.forbidDownloadPDF.Checked)
                    allowDownloadPDFChanged = true;
                if (LorvoNoSettings.GetBoolSetting("forbidPrintPDF") != this.forbidPrintPDF.Checked)
                    allowPrintPDFChanged = true;

                LorvoNoSettings.SetBoolSetting("forbidDownloadPDF", this.forbidDownloadPDF.Checked);
                LorvoNoSettings.SetBoolSetting("forbidPrintPDF", this.forbidPrintPDF.Checked);

                // When the server locks the rule, the displayed, shifted index is not written
                // back.
                if (!BlueFilesContext.MainContext.LockServerStorageRule)
                    LorvoNoSettings.SetIntSetting("storageMode", StorageMode.SelectedIndex);

                LorvoNoSettings.SetBoolSetting("allowReply", AllowReply.Checked);

                if (LorvoNoSettings.GetBoolSetting("zipContent") != this.ZipContent.Checked)
                    zipContentChanged = true;

                LorvoNoSettings.SetBoolSetting("zipContent", this.ZipContent.Checked);

                // Written only when the server imposes nothing, while the two settings after it
                // are written even when forced, storing the forced display value.
                if (BlueFilesContext.MainContext.AutoSetLorvoNoFromServer == 0)
                    LorvoNoSettings.SetIntSetting("autoSetBlueFiles", this.AutoSetLorvoNo.SelectedIndex);

                LorvoNoSettings.SetBoolSetting("confirmAutoSetBlueFiles", this.ConfirmAutoSet.Checked);
                LorvoNoSettings.SetBoolSetting("displayForceBlueFilesBanner", this.DisplayForceBFBanner.Checked);

                // If server or port change, the current connection is closed
                if (LorvoNoSettings.GetStringSetting("server") != this.serverTxt.Text ||
                    LorvoNoSettings.GetIntSetting("port") != (int)this.portTxt.Value)
                {
                    // Disconnect runs before the new server and port are stored, while the
                    // settings lock is still held.
                    BlueFilesContext.MainContext.Disconnect();
                }
                LorvoNoSettings.SetStringSetting("server", this.serverTxt.Text);
                LorvoNoSettings.SetIntSetting("port", (int)this.portTxt.Value);
                LorvoNoSettings.SetBoolSetting("timeoutEnable", this.timeoutCheckbox.Checked);
                LorvoNoSettings.SetIntSetting("timeoutDelay", (int)this.timeoutDelay.Value);
                LorvoNoSettings.SetBoolSetting("authOnStartup", this.autoConnect.Checked);

                LorvoNoSettings.SetBoolSetting("activateLog", this.EnableLog.Checked);
                if (this.EnableLog.Checked)
                {
                    LorvoNoSettings.SetStringSetting("logPath", this.LogPath.Text);
                }
                else
                {
                    // A disabled log clears the stored path.
                    LorvoNoSettings.SetStringSetting("logPath", "");
                }
                LorvoNoSettings.Save();
            }

            // The form stays open after saving, so Save is disabled until the next edit.
            this.SaveBtn.Enabled = false;

            // Update the display of lorvono text/banner when context still exists
            if (context != null)
            {
                // The SavingDefaultWarning dialog is shown on each save while
                // displaySaveDefaultWarning is false.
                if (!LorvoNoSettings.GetBoolSetting("displaySaveDefaultWarning"))
                {
                    ParentWndWrapper.CenterForm(new SavingDefaultWarning(), true);
                }

                // Only changed values are pushed; the PDF flags are inverted, e.g.
                // forbidDownloadPDF true sets PDFDownloadable to false.
                if (storageDelayChanged)
                    context.StorageDelay = LorvoNoSettings.GetIntSetting("contentStoreDelay");
                if(zipContentChanged)
                    context.ZipContent = LorvoNoSettings.GetBoolSetting("zipContent");
                if (allowDownloadPDFChanged)
                    context.PDFDownloadable = !LorvoNoSettings.GetBoolSetting("forbidDownloadPDF");
                if (allowPrintPDFChanged)
                    context.PDFPrintable = ! LorvoNoSettings.GetBoolSetting("forbidPrintPDF");
            }
        }

        /// <summary>
        /// Closes without a check for unsaved changes.
        /// </summary>
        private void Close_Click(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enables or disables both path controls with the checkbox and marks the form dirty.
        /// </summary>
        private void EnableLog_CheckedChanged(object sender, EventArgs e)
        {
            this.BrowseLogPath.Enabled = EnableLog.Checked;
            this.LogPath.Enabled = EnableLog.Checked;
            SetDirty(sender, e);
        }

        /// <summary>
        /// Cancelling the dialog leaves the path unchanged and does not mark the form dirty.
        /// </summary>
        private void BrowseLogPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();

            if (fb.ShowDialog() == DialogResult.OK)
            {
                this.LogPath.Text = fb.SelectedPath;
                SetDirty(sender, e);
            }
            fb.Dispose();
        }

        /// <summary>
        /// Keeps the ConfirmAutoSet text within the tab width; a height of 0 places no limit on its
        /// height.
        /// </summary>
        private void SettingTabs_Resize(object sender, EventArgs e)
        {
            this.ConfirmAutoSet.MaximumSize = new System.Drawing.Size(this.SettingTabs.Width, 0);
        }
    }

}
