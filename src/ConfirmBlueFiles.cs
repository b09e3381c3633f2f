/*
 * A dialog showing two rich-text messages loaded from resources, with three buttons that each
 * record a choice in SendingMode and then close the form.
 */
using OutlookAddinFromAPI.Properties;
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class ConfirmBlueFiles : Form
    {
        /// <summary>
        /// The buttons set this to 0 for cancel, 1 for confirm and 2 for switch to regular. It
        /// stays 0 if the form closes without a button.
        /// </summary>
        public int SendingMode;

        public ConfirmBlueFiles()
        {
            this.InitializeComponent();
            this.richTextBox1.WordWrap = true;
            this.richTextBox1.Rtf = Resources.ConfirmTxt1;
            this.richTextBox2.WordWrap = true;
            this.richTextBox2.Rtf = Resources.ConfirmTxt2;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            SendingMode = 0;
            this.Close();
        }

        private void SwitchToRegular_Click(object sender, EventArgs e)
        {
            SendingMode = 2;
            this.Close();
        }

        private void Confirm_Click(object sender, EventArgs e)
        {
            SendingMode = 1;
            this.Close();
        }
    }
}
