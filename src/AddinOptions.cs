/*
 * Shows the add-in's saved settings on an Outlook options page, lets the user edit them and writes
 * them back when Outlook calls Apply. The constructor loads each control from LorvoNoSettings, but
 * when BlueFilesContext.MainContext carries a server value for an option, that value wins: the
 * control is forced and disabled, and an orange warning label is shown. Each edit handler ends in
 * SetDirty, which sets the flag that Dirty returns and tells the hosting site that the status has
 * changed. Apply checks the log folder and the alert delays first. It then writes every value
 * under the shared settings lock, saves them, clears the flag and resets the session timer.
 */
using System;
using System.Windows.Forms;
using System.IO;
using OutlookAddinFromAPI.Properties;
using System.Reflection;

namespace OutlookAddinFromAPI
{
    public partial class AddinOptions : UserControl, Microsoft.Office.Interop.Outlook.PropertyPage
    {
        /// <summary>
        /// Set by SetDirty on any edit, and cleared at the end of the constructor and after a
        /// successful Apply.
        /// </summary>
        private bool isDirty = false;

        public AddinOptions()
        {
            // Must run first: it creates the controls and wires SetDirty, so every assignment
            // below raises change events.
            this.InitializeComponent();

            // A server value of 0 means no override, so the locally saved index is used; any other
            // value is used directly as the combo index, and the control is locked with its
            // warning shown.
            if (BlueFilesContext.MainContext.AutoSetLorvoNoFromServer == 0)
            {
                this.AutoSetBlueFiles.SelectedIndex = LorvoNoSettings.GetIntSetting("autoSetBlueFiles");
            } else
            {
                this.AutoSetBlueFiles.SelectedIndex = BlueFilesContext.MainContext.AutoSetLorvoNoFromServer;
                this.AutoSetBlueFiles.Enabled = false;
                this.WarningAutoSet.Visible = true;
            }

            // Three-way rule: 0 keeps the local setting, 1 forces the box checked, and any other
            // nonzero value forces it unchecked, disabled in both forced cases.
            if (BlueFilesContext.MainContext.ConfirmAutoSetLorvoNoFromServer == 0)
            {
                this.ConfirmAutoSet.Checked = LorvoNoSettings.GetBoolSetting("confirmAutoSetBlueFiles", false);
            }
            else
            {
                this.ConfirmAutoSet.Checked = BlueFilesContext.MainContext.ConfirmAutoSetLorvoNoFromServer == 1;
                this.ConfirmAutoSet.Enabled = false;
                this.WarningConfirmAutoSet.Visible = true;
            }

            // Same rule as the confirm box: 0 local, 1 forced on, other nonzero forced off.
            if (BlueFilesContext.MainContext.DisplayForceLorvoNoBannerFromServer == 0)
            {
                this.DisplayForceBFBanner.Checked = LorvoNoSettings.GetBoolSetting("displayForceBlueFilesBanner", false);
            }
            else
            {
                this.DisplayForceBFBanner.Checked = BlueFilesContext.MainContext.DisplayForceLorvoNoBannerFromServer == 1;
                this.DisplayForceBFBanner.Enabled = false;
                this.WarningDisplayForceBFBanner.Visible = true;
            }

            // Maximum is set before Value is assigned below, so the stored delay is clamped to
            // this limit; e.g. server limit 30 and stored 90 shows 30, while no positive limit
            // gives a cap of 365.
            if (BlueFilesContext.MainContext.MaxStorageDelay > 0)
            {
                ContentStoreDelay.Maximum = BlueFilesContext.MainContext.MaxStorageDelay;
            } else
            {
                ContentStoreDelay.Maximum = 365;
            }

            AllowReply.Checked = LorvoNoSettings.GetBoolSetting("allowReply", false);

            // A stored delay of 0 means the feature is off; Apply writes 0 back whenever the box
            // is unchecked.
            if (LorvoNoSettings.GetIntSetting("contentStoreDelay") > 0)
            {
                EnableContentStoreDelay.Checked = true;
                ContentStoreDelay.Enabled = true;
                // The stored delay is raised to at least 1 to match Minimum and lowered to the
                // Maximum set above.
                ContentStoreDelay.Value = Math.Min(Math.Max(LorvoNoSettings.GetIntSetting("contentStoreDelay"), 1), ContentStoreDelay.Maximum);
            } else
            {
                EnableContentStoreDelay.Checked = false;
                ContentStoreDelay.Enabled = false;
                ContentStoreDelay.Value = 1;
            }

            ZipContent.Checked = LorvoNoSettings.GetBoolSetting("zipContent", false);

            // A stored alert delay of 0 means alerts are off, and both spinners then fall back to
            // their minimums, 2 and 1.
            if (LorvoNoSettings.GetIntSetting("expireAlertDelay") > 0)
            {
                EnableAckAlertDays.Checked = true;
                AckAlertDays.Enabled = true;
                AckAlertDays.Value = LorvoNoSettings.GetIntSetting("expireAlertDelay");
                AckReminderDays.Enabled = true;
                AckReminderDays.Value = LorvoNoSettings.GetIntSetting("expireReminderDelay");
            }
            else
            {
                EnableAckAlertDays.Checked = false;
                AckAlertDays.Enabled = false;
                AckAlertDays.Value = 2;
                AckReminderDays.Enabled = false;
                AckReminderDays.Value = 1;
            }

            // The four local values are loaded first so that the server ContentProtection switch
            // below can overwrite the two protection boxes.
            createBPCB.Checked = LorvoNoSettings.GetBoolSetting("mustCreateBP", false);
            setPwdCB.Checked = LorvoNoSettings.GetBoolSetting("askPwdForNonBP", false);
            forbidDownloadPDF.Checked = LorvoNoSettings.GetBoolSetting("forbidDownloadPDF", false);
            forbidPrintPDF.Checked = LorvoNoSettings.GetBoolSetting("forbidPrintPDF", false);

            // Case 1 forces creation on and the password off; cases 2 and 3 force both on; each
            // disables both boxes. Any other value leaves the local values editable.
            switch(BlueFilesContext.MainContext.ContentProtection)
            {
                case 1:
                    setPwdCB.Checked = false;
                    setPwdCB.Enabled = false;
                    createBPCB.Checked = true;
                    createBPCB.Enabled = false;
                    ContentProtectionLocked.Visible = true;
                    break;
                case 2:
                    setPwdCB.Checked = true;
                    setPwdCB.Enabled = false;
                    createBPCB.Checked = true;
                    createBPCB.Enabled = false;
                    ContentProtectionLocked.Visible = true;
                    break;
                case 3:
                    setPwdCB.Checked = true;
                    setPwdCB.Enabled = false;
                    createBPCB.Checked = true;
                    createBPCB.Enabled = false;
                    ContentProtectionLocked.Visible = true;
                    break;
            }

            // When locked, the server rule is shifted by one to get the combo index, e.g. server
            // rule 0 selects item 1.
            if (BlueFilesContext.MainContext.LockServerStorageRule)
            {
                StorageMode.SelectedIndex = BlueFilesContext.MainContext.ServerStorageRule + 1;
                StorageMode.Enabled = false;
                StorageLocked.Visible = true;
            } else
            {
                StorageMode.SelectedIndex = LorvoNoSettings.GetIntSetting("storageMode");
            }

            // The print box is editable only while download is forbidden;
            // forbidDownloadPDF_CheckedChanged keeps this rule after loading.
            if (!forbidDownloadPDF.Checked)
            {
                forbidPrintPDF.Enabled = false;
            }

            serverTxt.Text = LorvoNoSettings.GetStringSetting("server");
            portTxt.Value = LorvoNoSettings.GetIntSetting("port");


            timeoutCheckbox.Checked = LorvoNoSettings.GetBoolSetting("timeoutEnable", false);
            timeoutDelay.Value = Math.Max(LorvoNoSettings.GetIntSetting("timeoutDelay"), 1);
            autoConnect.Checked = LorvoNoSettings.GetBoolSetting("authOnStartup", false);
            // Apply writes the log settings back, so they are loaded too.
            EnableLog.Checked = LorvoNoSettings.GetBoolSetting("activateLog", false);
            LogPath.Text = LorvoNoSettings.GetStringSetting("logPath");
            // The displayed text is the localized prefix followed by the add-in version.
            Version.Text = Resources.Version + ThisAddIn.Version;
            // Loading the saved values above fired SetDirty; nothing has been changed yet.
            isDirty = false;
        }


        private Microsoft.Office.Interop.Outlook.PropertyPageSite GetPropertyPageSite()
        {
            try
            {
                string formsAssemblyPath = typeof(object).Assembly.CodeBase.Replace("mscorlib.dll", "System.Windows.Forms.dll").Replace("file:///", "");
                string nativeMethodsTypeName = Assembly.CreateQualifiedName(AssemblyName.GetAssemblyName(formsAssemblyPath).FullName, "System.Windows.Forms.UnsafeNativeMethods");
                return (Microsoft.Office.Interop.Outlook.PropertyPageSite)Type.GetType(nativeMethodsTypeName)
                    .GetNestedType("IOleObject").GetMethod("GetClientSite").Invoke(this, null);
            } catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Left empty: the page gives no help file or help context.
        /// </summary>
        public void GetPageInfo(ref string HelpFile, ref int HelpContext)
        {
        }

        /// <summary>
        /// Returns false and shows a message when alerts are on and the alert delay is shorter than
        /// the reminder delay; e.g. alert 3 with reminder 5 fails, while equal values pass.
        /// </summary>
        private bool CheckAlertDelays()
        {
            int AckDays = (int)AckAlertDays.Value;
            int ReminderDays = (int)AckReminderDays.Value;

            if (EnableAckAlertDays.Checked && AckDays < ReminderDays)
            {
                MessageBox.Show(Resources.ExpireAlertLtReminder);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each validation failure shows a message and returns before anything is written, and
        /// Dirty stays true, so the page still counts as changed.
        /// </summary>
        public void Apply()
        {
            // The log folder is checked only when logging is on, because the path is otherwise
            // stored as empty.
            if (EnableLog.Checked)
            {
                if (!System.IO.Directory.Exists(LogPath.Text))
                {
                    MessageBox.Show(Resources.DirLogNotExists);
                    return;
                } else if ((File.GetAttributes(LogPath.Text) & FileAttributes.Directory) != FileAttributes.Directory)
                {
                    MessageBox.Show(Resources.DirLogIsNotDir);
                    return;
                }
            }
            if (EnableAckAlertDays.Checked)
            {
                if (!this.CheckAlertDelays()) return;
            }
            // All writes and the Save happen inside the shared lock, so other code taking the same
            // lock never sees a partly written set.
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                if (EnableContentStoreDelay.Checked == true)
                {
                    LorvoNoSettings.SetIntSetting("contentStoreDelay", (int)ContentStoreDelay.Value);
                } else
                {
                    LorvoNoSettings.SetIntSetting("contentStoreDelay", 0);
                }
                if (EnableAckAlertDays.Checked == true)
                {
                    LorvoNoSettings.SetIntSetting("expireAlertDelay", (int)AckAlertDays.Value);
                    LorvoNoSettings.SetIntSetting("expireReminderDelay", (int)AckReminderDays.Value);
                } else
                {
                    LorvoNoSettings.SetIntSetting("expireAlertDelay", 0);
                    LorvoNoSettings.SetIntSetting("expireReminderDelay", 0);
                }
                // The protection boxes are saved only when the server imposes no protection, so
                // the values forced in the constructor never replace the user's own choice.
                if (BlueFilesContext.MainContext.ContentProtection == 0)
                {
                    LorvoNoSettings.SetBoolSetting("mustCreateBP", createBPCB.Checked);
                    LorvoNoSettings.SetBoolSetting("askPwdForNonBP", setPwdCB.Checked);
                }
                LorvoNoSettings.SetBoolSetting("forbidDownloadPDF", forbidDownloadPDF.Checked);
                LorvoNoSettings.SetBoolSetting("forbidPrintPDF", forbidPrintPDF.Checked);
                // A storage rule forced by the server is shown but not saved.
                if (!BlueFilesContext.MainContext.LockServerStorageRule)
                {
                    LorvoNoSettings.SetIntSetting("storageMode", StorageMode.SelectedIndex);
                }
                LorvoNoSettings.SetBoolSetting("allowReply", AllowReply.Checked);
                LorvoNoSettings.SetBoolSetting("zipContent", ZipContent.Checked);
                // The auto-set index is saved only when the server leaves it to the user, whereas
                // the confirm and banner boxes below are saved whatever the server value.
                if (BlueFilesContext.MainContext.AutoSetLorvoNoFromServer == 0)
                {
                    LorvoNoSettings.SetIntSetting("autoSetBlueFiles", AutoSetBlueFiles.SelectedIndex);
                }
                LorvoNoSettings.SetBoolSetting("confirmAutoSetBlueFiles", ConfirmAutoSet.Checked);
                LorvoNoSettings.SetBoolSetting("displayForceBlueFilesBanner", DisplayForceBFBanner.Checked);
                // The comparison runs before the new values are written, so the session is dropped
                // only when the server or port actually changes; swapping the order would hide the
                // change.
                if (LorvoNoSettings.GetStringSetting("server") != serverTxt.Text || LorvoNoSettings.GetIntSetting("port") != portTxt.Value)
                {
                    BlueFilesContext.MainContext.Disconnect();
                }
                LorvoNoSettings.SetStringSetting("server", serverTxt.Text);
                LorvoNoSettings.SetIntSetting("port", (int)portTxt.Value);
                LorvoNoSettings.SetBoolSetting("timeoutEnable", timeoutCheckbox.Checked);
                LorvoNoSettings.SetIntSetting("timeoutDelay", (int)timeoutDelay.Value);
                LorvoNoSettings.SetBoolSetting("authOnStartup", autoConnect.Checked);
                LorvoNoSettings.SetBoolSetting("activateLog", EnableLog.Checked);
                if (EnableLog.Checked)
                {
                    LorvoNoSettings.SetStringSetting("logPath", LogPath.Text);
                }
                else
                {
                    // Turning logging off also clears the stored path, so the page shows an empty
                    // path the next time it opens.
                    LorvoNoSettings.SetStringSetting("logPath", "");
                }
                LorvoNoSettings.Save();
            }
            // Cleared only after Save, then reported to the site so that it sees the page as no
            // longer changed.
            this.isDirty = false;
            this.GetPropertyPageSite()?.OnStatusChange();

            BlueFilesContext.SetSessionTimer();
        }

        /// <summary>
        /// Part of the Outlook PropertyPage interface; returns the flag that SetDirty sets.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return this.isDirty;
            }
        }

        /// <summary>
        /// Unchecking download also unchecks and disables print, so print can be forbidden only
        /// while download is forbidden too.
        /// </summary>
        private void forbidDownloadPDF_CheckedChanged(object sender, EventArgs e)
        {
            forbidPrintPDF.Enabled = forbidDownloadPDF.Checked;
            if (!forbidDownloadPDF.Checked)
            {
                forbidPrintPDF.Checked = false;
            }
            this.SetDirty(sender, e);
        }

        /// <summary>
        /// Each edit handler ends here; OnStatusChange makes the site read Dirty again.
        /// </summary>
        private void SetDirty(object sender, EventArgs e)
        {
            this.isDirty = true;
            this.GetPropertyPageSite()?.OnStatusChange();
        }

        /// <summary>
        /// The path field and the Browse button follow the log box, both when loading and when the
        /// user edits.
        /// </summary>
        private void EnableLog_CheckedChanged(object sender, EventArgs e)
        {
            BrowseLogPath.Enabled = EnableLog.Checked;
            LogPath.Enabled = EnableLog.Checked;
            this.SetDirty(sender, e);
        }

        /// <summary>
        /// Cancelling leaves the path and the flag unchanged; the dialog is disposed in both cases.
        /// </summary>
        private void BrowseLogPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            if (f.ShowDialog() == DialogResult.OK)
            {
                LogPath.Text = f.SelectedPath;
                this.SetDirty(sender, e);
            }
            f.Dispose();
        }
    }
}
