/*
 * Dialog that shows the given fingerprint string in its Fingerprint label; the close button only
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class ShowFingerprint : Form
    {
        public ShowFingerprint(String fingerprint)
        {
            InitializeComponent();
            this.Fingerprint.Text = fingerprint;
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
