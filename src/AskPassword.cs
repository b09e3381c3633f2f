/*
 * Password prompt that gives the typed password to the TransferReader on a worker thread. On
 * success the reader runs PrepareForm and the dialog closes. On failure the inputs are re-enabled
 * and the field is cleared for another try. Cancel closes both the dialog and the reader.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class AskPassword : Form
    {
        private TransferReader reader;
        public bool cancelled = false;
        public AskPassword(TransferReader reader)
        {
            InitializeComponent();
            ShowPassword.Margin = new Padding(0, 0, 0, 6);
            this.reader = reader;
        }

        private void PasswordTxt_TextChanged(object sender, EventArgs e)
        {
            // Confirm follows whether the field holds any text, so an empty password cannot be
            // submitted.
            ConfirmBtn.Enabled = PasswordTxt.Text.Length > 0;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
            reader.Close();
        }

        private void ConfirmBtn_Click(object sender, EventArgs e)
        {
            // Every input is disabled before the worker starts, so the password cannot be edited
            // or submitted twice while the check runs.
            ConfirmBtn.Enabled = false;
            CancelBtn.Enabled = false;
            PasswordTxt.Enabled = false;
            ShowPassword.Enabled = false;
            string password = PasswordTxt.Text;
            // The check runs off the UI thread, which keeps the dialog responsive. Each control
            // change made from the worker goes through Invoke to return to the UI thread.
            Thread thread = new Thread(delegate ()
            {
                if (reader.TryGetContentInfo(password))
                {
                    reader.PrepareForm();
                    Invoke((MethodInvoker)delegate
                    {
                        Close();
                    });
                }
                else
                {
                    Invoke((MethodInvoker)delegate
                    {
                        ConfirmBtn.Enabled = true;
                        CancelBtn.Enabled = true;
                        PasswordTxt.Enabled = true;
                        // Clearing the text after re-enabling Confirm fires TextChanged, which
                        // disables Confirm again until a new password is typed.
                        PasswordTxt.Text = "";
                        ShowPassword.Enabled = true;
                    });
                }
            });
            thread.Start();
        }

        private void ShowPassword_Click(object sender, EventArgs e)
        {
            // Masking is toggled between '*' and '\0'. The eye icon is shown while masked and
            // eye_off while the text is visible.
            if (PasswordTxt.PasswordChar == '*')
            {
                PasswordTxt.PasswordChar = '\0'; // Shows the password
                ShowPassword.Image = Properties.Resources.eye_off;
            }
            else
            {
                PasswordTxt.PasswordChar = '*'; // Hides the password
                ShowPassword.Image = Properties.Resources.eye;
            }
        }
    }
}
