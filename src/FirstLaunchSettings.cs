using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Shown once, after the first login, when the server sets no auto-activation rule: the user
    /// chooses when secure sending turns on by itself (autoSetBlueFiles 0 never, 1 with
    /// attachments, 2 always).
    /// </summary>
    internal partial class FirstLaunchSettings : Form
    {
        private RadioButton[] choices;

        public FirstLaunchSettings()
        {
            InitializeComponent();
            choices = new RadioButton[] { NeverRB, AttachRB, AlwaysRB };
            int current = LorvoNoSettings.GetIntSetting("autoSetBlueFiles");
            choices[(current >= 0 && current < choices.Length) ? current : 0].Checked = true;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing without a choice keeps the current setting, but the form is not shown again.
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                if (DialogResult == DialogResult.OK)
                    LorvoNoSettings.SetIntSetting("autoSetBlueFiles", Array.FindIndex(choices, c => c.Checked));
                LorvoNoSettings.SetIntSetting("VersionSetup", 1);
                LorvoNoSettings.Save();
            }
            base.OnFormClosed(e);
        }
    }
}
