/*
 * Update warning dialog. The constructor fills placeholders in the resource texts with the server
 * version and site URL. The close button can store that version in the lastUpdateWarn setting and
 * save it.
 */
using OutlookAddinFromAPI.Properties;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class WarnUpdate : Form
    {
        string serverVersion;

        public WarnUpdate(string serverVersion, string siteURL)
        {
            this.InitializeComponent();
            this.serverVersion = serverVersion;

            this.warningText.Text = this.warningText.Text.Replace("%VERSION%", serverVersion);
            // An empty siteURL hides the link box and keeps the plain label. Otherwise the link
            // box gets the site URL, plus the same URL with the fixed installer path appended, and
            // the label is hidden. A null siteURL throws here.
            if (siteURL.Length > 0)
            {
                this.warningTextLinkR.Text = this.warningTextLinkR.Text.Replace("%WEBSITE_URL%", siteURL);
                this.warningTextLinkR.Text = this.warningTextLinkR.Text.Replace("%MSI_LINK%", siteURL + "/applications/BlueFilesSuite_Setup.msi");
                this.warningTextNoLink.Visible = false;
            }
            else
            {
                this.warningTextLinkR.Visible = false;
            }
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            if (this.doNotShowAgain.Checked)
            {
                // Holding the shared settings lock keeps the set and the save together with other
                // code that uses the same lock.
                lock (LorvoNoSettings.SettingsPublicLock)
                {
                    LorvoNoSettings.SetStringSetting("lastUpdateWarn", this.serverVersion);
                    LorvoNoSettings.Save();
                }
            }

            this.Close();
        }

        private void warningTextLinkR_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Opens the clicked link with the shell's default handler.
            Process.Start(e.LinkText);
        }
    }
}
