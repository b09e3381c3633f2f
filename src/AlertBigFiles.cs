/*
 * Dialog whose checkbox writes the inverse of its state to the "alertBigFiles" setting and saves
 * the file at once, and whose OK button just closes the form.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class AlertBigFiles : Form
    {
        public AlertBigFiles()
        {
            InitializeComponent();
        }

        private void AlertBigFileCB_CheckedChanged(object sender, EventArgs e)
        {
            // Attention aux accès concurents sur le fichier
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                // Stored inverted, so ticking the box writes false and turns the alert off.
                LorvoNoSettings.SetBoolSetting("alertBigFiles", !AlertBigFileCB.Checked);
                LorvoNoSettings.Save();
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
