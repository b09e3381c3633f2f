/*
 * Dialog whose close button stores its checkbox state under the displaySaveDefaultWarning setting,
 * saves the settings, then closes.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class SavingDefaultWarning : Form
    {
        public SavingDefaultWarning()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The set and the save both run under the shared settings lock.
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                LorvoNoSettings.SetBoolSetting("displaySaveDefaultWarning", this.displayNoMore.Checked);
                LorvoNoSettings.Save();
            }
            this.Close();
        }
    }
}
