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
            // Setting and saving happen together under the shared settings lock.
            lock (BlueFilesSettings.SettingsPublicLock)
            {
                BlueFilesSettings.SetBoolSetting("displaySaveDefaultWarning", this.displayNoMore.Checked);
                BlueFilesSettings.Save();
            }
            this.Close();
        }
    }
}
