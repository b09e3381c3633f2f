/*
 * Dialog whose checkbox writes the inverse of its state to the "alertNonBP" setting and saves
 * immediately, and whose OK button just closes the form.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class AlertNoBluePass : Form
    {
        public AlertNoBluePass()
        {
            InitializeComponent();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Attention aux accès concurents sur le fichier
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                // Ticking the box stores false. SettingsPublicLock keeps the set and the save
                // together as one step.
                LorvoNoSettings.SetBoolSetting("alertNonBP", !AlertNonBPCB.Checked);
                LorvoNoSettings.Save();
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
