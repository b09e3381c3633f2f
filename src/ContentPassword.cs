using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Asks, at send time, the password that protects the content. On OK the context's
    /// HasPassword and Password (and BluePassNeeded when no password is chosen) are set; Cancel
    /// stops the send.
    /// </summary>
    internal partial class ContentPassword : Form
    {
        private BlueFilesContext context;
        private bool mandatory;
        private LorvoNoPassword checker = new LorvoNoPassword();

        public ContentPassword(BlueFilesContext context, IntPtr transferHandle, bool nonBluePass, bool domainForcesPwd)
        {
            InitializeComponent();
            this.context = context;
            // Only recipients without BluePass may go without a password, and only when neither
            // the user, the domain nor the protection level asks for one.
            mandatory = !nonBluePass || domainForcesPwd || context.ForcePassword || context.ContentProtection == 2 || context.ContentProtection == ProtectionTypes.Public;
            NonBluePassLabel.Visible = nonBluePass;
            DomainLabel.Visible = domainForcesPwd;
            ChoicePanel.Visible = false;
            PasswordRB.Checked = true;
            ShowRecipients(transferHandle, nonBluePass);

            ComponentResourceManager res = new ComponentResourceManager(typeof(ContentPassword));
            PictureBox[] pix = new PictureBox[6];
            for (int i = 0; i < pix.Length; i++)
            {
                pix[i] = new PictureBox { Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.Zoom, Margin = new Padding(3, 3, 2, 3) };
                RulesPanel.Controls.Add(pix[i]);
                RulesPanel.Controls.Add(new Label { AutoSize = true, Margin = new Padding(0, 4, 12, 0), Text = res.GetString("Rule" + i) });
            }
            checker.setLengthPix += (b) => pix[0].Image = b;
            checker.setUpperPix += (b) => pix[1].Image = b;
            checker.setLowerPix += (b) => pix[2].Image = b;
            checker.setDigitPix += (b) => pix[3].Image = b;
            checker.setSpecialPix += (b) => pix[4].Image = b;
            checker.setStrengthPix += (b) => pix[5].Image = b;
            checker.setStrength += (l, c) =>
            {
                ScoreLabel.Text = l;
                ScoreLabel.BackColor = c;
            };

            if (context.HasPassword && context.Password != null)
            {
                PasswordTxt.Text = context.Password;
                ConfirmTxt.Text = context.Password;
            }
            UpdateState();
        }

        /// <summary>
        /// Offers to send without a password when the password is not mandatory.
        /// </summary>
        public void SetAlternateSecMode()
        {
            ChoicePanel.Visible = !mandatory;
        }

        private void ShowRecipients(IntPtr transferHandle, bool nonBluePass)
        {
            // Names the recipients who will need the password, when the library tells them.
            RecipientsLabel.Visible = false;
            try
            {
                string json = LorvoNoAPI.BF_GetRecipientsWithPassword(transferHandle, (UInt16)(context.ForcePassword ? 1 : 0), (UInt16)(nonBluePass ? 1 : 0), 1);
                JToken token = string.IsNullOrEmpty(json) ? null : JToken.Parse(json);
                if (token is JContainer container)
                {
                    string[] list = container.Descendants().OfType<JValue>().Select(v => v.ToString()).Where(s => s.Length > 0).Distinct().ToArray();
                    if (list.Length > 0)
                    {
                        RecipientsLabel.Text = string.Format(RecipientsLabel.Text, string.Join(", ", list));
                        RecipientsLabel.Visible = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void UpdateState()
        {
            PasswordPanel.Enabled = PasswordRB.Checked;
            // CheckPassword also refreshes the rule images and the strength label.
            bool strong = checker.CheckPassword(PasswordTxt.Text);
            bool same = PasswordTxt.Text == ConfirmTxt.Text;
            MismatchLabel.Visible = ConfirmTxt.Text.Length > 0 && !same;
            OKBtn.Enabled = !PasswordRB.Checked || (strong && same);
        }

        private void Field_Changed(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void ShowPassword_Click(object sender, EventArgs e)
        {
            bool hidden = PasswordTxt.PasswordChar == '*';
            PasswordTxt.PasswordChar = hidden ? '\0' : '*';
            ConfirmTxt.PasswordChar = PasswordTxt.PasswordChar;
            ShowPassword.Image = hidden ? Properties.Resources.eye_off : Properties.Resources.eye;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (PasswordRB.Checked)
            {
                context.HasPassword = true;
                context.Password = PasswordTxt.Text;
            }
            else
            {
                // Without a password and without link-only access, the recipients need BluePass.
                context.HasPassword = false;
                context.Password = null;
                context.BluePassNeeded = context.BluePassNeeded || !context.AllowLinkOnly;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
