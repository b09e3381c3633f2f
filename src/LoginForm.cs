/*
 * Runs the sign-in dialog: the user picks password, certificate or SSO mode, or a shared-account
 * user, and the entered values are passed to subscribers of Login, LoginSSO or LoginSharedUser on
 * a newly started thread, not the UI thread. The constructor restores the last mode, the saved
 * password and the startup option from LorvoNoSettings. The PKIMode and SSOMode flags decide which
 * panel UpdateConfirmState checks and which fields LoginBtn_Click reads. After a login attempt,
 * the caller drives the form through DisplayError, ShowTOTP or ShowSharedAccountUsers, which
 * re-enable or swap the controls that LoginBtn_Click disabled.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// Raised for both password and certificate sign-in. With pkiMode true, login carries the
        /// entry of Certificates chosen in CertificateCombo and password is null. totp is null
        /// whenever the matching code field is hidden.
        /// </summary>
        public delegate void LoginHandler(LoginForm form, bool pkiMode, string login, string password, string totp);
        /// <summary>
        /// LoginBtn_Click always passes true for replaceSession.
        /// </summary>
        public delegate void LoginSSOHandler(LoginForm form, string login, string totp, bool resetSSO, bool replaceSession);
        /// <summary>
        /// useTotp is true when the chosen shared user's auth mode is 1; password then holds the
        /// 6-character code instead of a password.
        /// </summary>
        public delegate void LoginSharedUserHandler(LoginForm form, string login, string password, bool useTotp);
        public event LoginHandler Login;
        public event LoginSSOHandler LoginSSO;
        public event LoginSharedUserHandler LoginSharedUser;
        private const int TEXTBOX_HEIGHT = 48;
        private const int ROW_HEIGHT = 60;
        private const float ROW_TEXT_SIZE = 12;

        /// <summary>
        /// Auth mode for each shared user, parallel by index to the SharedUsers items. Set by
        /// ShowSharedAccountUsers: 1 is a code, 2 is a password, 3 and any other value are rejected
        /// on selection.
        /// </summary>
        private int[] AuthModes;
        /// <summary>
        /// Mode (1 or 2) of the last accepted shared user. It decides the length rule in
        /// SharedUserCode_TextChanged and the useTotp argument.
        /// </summary>
        private int CurrentAuthMode;
        /// <summary>
        /// Once set, LoginBtn_Click and DisplayError take their shared-user branches. This class
        /// only ever sets it to true.
        /// </summary>
        public bool SharedUserLogin;
        private PictureBox settingsButton;
        private string senderEmail;
        private string WebSiteURL = "";
        private bool forceLogin;
        /// <summary>
        /// Certificates and Details are parallel arrays filled by
        /// BlueFilesContext.GetEligibleCertificates. Details are shown in CertificateCombo, so
        /// combo index i selects Certificates[i] for the login.
        /// </summary>
        private string[] Certificates;
        private string[] Details;
        public bool Cancelled;
        /// <summary>
        /// PKIMode and SSOMode are only set by the three set*Mode methods, which keep at most one
        /// of them true. Both false means password mode.
        /// </summary>
        private bool PKIMode;
        private bool SSOMode;
        /// <summary>
        /// Armed only when a remembered password was filled in and the caller asked for autoLogin.
        /// LoginForm_Activated acts on it.
        /// </summary>
        private bool AutoLogin;
        /// <summary>
        /// Activated fires each time the form regains focus, so this flag limits the first-focus
        /// logic to one run.
        /// </summary>
        private bool ActivatedOnce;
        /// <summary>
        /// Decoded xmlData setting. Keys are an email, or "email|shared user" for shared passwords,
        /// and values are encrypted strings. It stays null when the setting is empty or cannot be
        /// parsed.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> dictData;

        public LoginForm(string senderEmail, bool forceLogin = false, bool autoLogin = false)
        {
            InitializeComponent();
            // The DPI factor is relative to 144 dpi. At 96 dpi the factor is 0.667, so the
            // 48-pixel button becomes 32 pixels; at 144 dpi it stays 48.
            Graphics g = CreateGraphics();
            float dpiFactorX = g.DpiX / 144;
            float dpiFactorY = g.DpiY / 144;
            g.Dispose();

            this.senderEmail = senderEmail;
            this.forceLogin = forceLogin;

            settingsButton = new PictureBox();
            settingsButton.BackColor = Color.FromArgb(211, 236, 250);
            settingsButton.Cursor = Cursors.Hand;
            settingsButton.Image = Properties.Resources.cog;
            settingsButton.Size = new Size((int)(48 * dpiFactorX), (int)(48 * dpiFactorY));
            settingsButton.SizeMode = PictureBoxSizeMode.StretchImage;
            settingsButton.Margin = new Padding(0, 0, 0, 0);
            // Places the button 8 scaled pixels from the right edge of WindowPanel: 56 minus the
            // 48-pixel width.
            settingsButton.Location = new Point(WindowPanel.Width - (int)(56 * dpiFactorX), (int)(8 * dpiFactorY));
            settingsButton.Click += OpenOptions;
            // Added to the form rather than to the FlowLayoutPanel WindowPanel, so its explicit
            // Location is kept. BringToFront draws it above WindowPanel, which was added first.
            this.Controls.Add(settingsButton);
            settingsButton.BringToFront();

            // Expects an array of StringKeyValue under a "data" root element. ToDictionary throws
            // on a duplicate id, and the catch below turns that into null as well.
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(StringKeyValue[]), new System.Xml.Serialization.XmlRootAttribute { ElementName = "data" });
            String xmlData = LorvoNoSettings.GetStringSetting("xmlData");
            try
            {
                // An empty setting leaves dictData at its default null. A null setting throws
                // here, inside the try, and also ends as null.
                if (xmlData.Length > 0)
                {
                    dictData = (((StringKeyValue[])ser.Deserialize(new System.IO.StringReader(xmlData)))).
                     ToDictionary(i => i.id, i => i.value);
                }
            }
            catch (Exception ex)
            {
                dictData = null;
            }

            // Mode priority: if both flags are stored as true, certificate mode wins over SSO.
            if (LorvoNoSettings.GetBoolSetting("lastAuthByCertificate", false))
            {
                PasswordPanel.Visible = false;
                CertificateLayout.Visible = true;
                SSOPanel.Visible = false;

                // Starts the background certificate lookup. That lookup switches to password mode
                // itself when no certificate is found.
                setCertificateMode(null, null);
            }
            else if(LorvoNoSettings.GetBoolSetting("lastAuthBySSO", false))
            {
                PasswordPanel.Visible = false;
                CertificateLayout.Visible = false;
                SSOPanel.Visible = true;

                setSSOMode(null, null);
            }
            else
            {
                PasswordPanel.Visible = true;
                CertificateLayout.Visible = false;
                SSOPanel.Visible = false;

                setPasswordMode(null, null);


                // A remembered password is only offered in password mode, and only when
                // canSavePassword allows saving.
                RememberPassword.Enabled = LorvoNoSettings.GetBoolSetting("canSavePassword", false);
                if (RememberPassword.Enabled)
                {
                    // LoginTxt_TextChanged repeats this lookup, keyed by LoginTxt, each time that
                    // field changes, including when OnCreateControl fills it.
                    if (dictData != null && senderEmail != null && dictData.ContainsKey(senderEmail))
                    {
                        PasswordTxt.Text = SecureUserPassword.ToInsecureString(SecureUserPassword.DecryptString(dictData[senderEmail]));
                        RememberPassword.Checked = true;
                        // AutoLogin is armed only on this path, where a saved password was found.
                        AutoLogin = autoLogin;
                    }
                    else
                        RememberPassword.Checked = false;
                }
            }


            // Locks both login fields. DisplayError, setPasswordMode and setSSOMode check
            // forceLogin so the fields stay locked and keep their text.
            if (forceLogin)
            {
                LoginTxt.ReadOnly = true;
                LoginTxt.Enabled = false;

                SSOLoginTxt.ReadOnly = true;
                SSOLoginTxt.Enabled = false;
            }

            // When the stored value is true, this assignment fires AuthOnStartup_CheckedChanged,
            // which writes and saves the same value again.
            AuthOnStartup.Checked = LorvoNoSettings.GetBoolSetting("authOnStartup", false);
        }

        /// <summary>
        /// Runs after the constructor, once the control is created. The login fields are filled
        /// here after setPasswordMode or setSSOMode cleared them in the constructor.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In certificate mode the login fields are hidden, so they are not prefilled.
            if (!LorvoNoSettings.GetBoolSetting("lastAuthByCertificate", false))
            {
                if (senderEmail != null && senderEmail.Length > 0)
                {
                    SSOLoginTxt.Text = senderEmail;
                    LoginTxt.Text = senderEmail;
                }
                else
                {
                    // Without a sender address, falls back to the current Outlook session user. It
                    // takes the PrimarySmtpAddress for an Exchange user, otherwise the plain
                    // Address of the recipient.
                    Recipient recipient = ThisAddIn.OutlookApplication.ActiveExplorer().Session.CurrentUser;
                    if(recipient != null)
                    {
                        ExchangeUser curUser = recipient.AddressEntry.GetExchangeUser();
                        String email;
                        if (curUser != null)
                            email = curUser.PrimarySmtpAddress;
                        else
                            email = recipient.Address;
                        SSOLoginTxt.Text = email;
                        LoginTxt.Text = email;
                    }
                }
                SSOLoginTxt.OverridePaint(false);
                LoginTxt.OverridePaint(false);
            }
        }

        private void OpenOptions(object sender, EventArgs e)
        {
            // Opens AdvancedOptions with its second tab (index 1) selected.
            ParentWndWrapper.CenterForm(new AdvancedOptions(null) { SettingTabs = { SelectedIndex = 1 } }, true);
        }


        /// <summary>
        /// Disables the input controls, then copies the field values into locals on the UI thread
        /// before starting the worker, because the lambdas run on another thread. Each event is
        /// raised directly from that thread.
        /// </summary>
        private void LoginBtn_Click(object sender, EventArgs e)
        {
            Thread t = null;
            ErrorLabel.Text = "";
            ErrorLabel.Visible = false;
            if (!SharedUserLogin)
            {
                ConnectionMode.Enabled = false;
                LoginTxt.Enabled = false;
                PasswordTxt.Enabled = false;
                LoginBtn.Enabled = false;
                CancelBtn.Enabled = false;
                CodeTOTP.Enabled = false;
                CodeTOTPSSO.Enabled = false;
                SSOLoginTxt.Enabled = false;
                CertificateCombo.Enabled = false;
                CodeTOTPPKI.Enabled = false;
                ResetSSO.Enabled = false;

                if (PKIMode)
                {
                    // The chosen certificate is mapped back through the parallel Certificates
                    // array.
                    String cert = Certificates[CertificateCombo.SelectedIndex];
                    // The code is sent only after ShowTOTP has made its field visible; on a first
                    // attempt totp is null.
                    String totp = CodeTOTPPKI.Visible ? CodeTOTPPKI.Text : null;

                    t = new Thread(() =>
                    {
                        Login(this, true, cert, null, totp);
                    });
                }
                else if (SSOMode)
                {
                    // The SSO login is trimmed before sending, like the password-mode login below;
                    // the password itself is sent as typed.
                    String login = SSOLoginTxt.Text.Trim(), totp = CodeTOTPSSO.Visible ? CodeTOTPSSO.Text : null;
                    bool resetSSO = ResetSSO.Checked;
                    t = new Thread(() =>
                    {
                        LoginSSO(this, login, totp, resetSSO, true);
                    });
                }
                else
                {
                    String login = LoginTxt.Text.Trim(), password = PasswordTxt.Text, totp = CodeTOTP.Visible ? CodeTOTP.Text : null;
                    t = new Thread(() =>
                    {
                        Login(this, false, login, password, totp);
                    });
                }
            }
            else
            {
                // In shared-user mode only the shared controls and the buttons are locked; the
                // main login fields were already disabled by ShowSharedAccountUsers.
                SharedUserCode.Enabled = false;

                SharedUsers.Enabled = false;

                LoginBtn.Enabled = false;
                CancelBtn.Enabled = false;

                MessageLabel.Text = Properties.Resources.Authenticating;
                MessageLabel.ForeColor = Color.RoyalBlue;
                MessageLabel.Refresh();

                String selectedSharedUser = SharedUsers.SelectedItem.ToString();
                String sharedUserCode = SharedUserCode.Text;
                t = new Thread(() => 
                {
                    LoginSharedUser(this, selectedSharedUser, sharedUserCode, CurrentAuthMode == 1);
                });
            }

            AuthOnStartup.Enabled = false;
            RememberPassword.Enabled = false;
            MessageLabel.Text = Properties.Resources.Authenticating;
            MessageLabel.ForeColor = Color.RoyalBlue;
            MessageLabel.Visible = true;
            ProgressAuth.Visible = true;
            // Invalidate(true) also repaints the child controls, so the disabled states and the
            // progress bar show at once.
            Invalidate(true);

            // The form stays responsive while the event subscriber runs on this thread.
            t.Start();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller sees Cancel.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// One-time codes are always cleared because a code cannot be reused after a failure.
        /// LoginBtn is disabled and then, outside a shared-user login, recomputed by
        /// UpdateConfirmState.
        /// </summary>
        public void DisplayError(String error)
        {
            ErrorLabel.Text = error;
            ErrorLabel.ForeColor = Color.Red;
            ErrorLabel.Visible = true;
            ProgressAuth.Visible = false;
            CodeTOTP.Text = "";
            CodeTOTPPKI.Text = "";
            CodeTOTPSSO.Text = "";
            // In shared-user mode the message label stays visible and shows the shared-account
            // warning again instead of hiding.
            if (SharedUserLogin)
            {
                MessageLabel.Text = Properties.Resources.SharedAccountWarning;
            }
            else
            {
                ConnectionMode.Enabled = true;
                // Under forceLogin the login fields stay disabled, matching the constructor.
                if (!forceLogin)
                {
                    LoginTxt.Enabled = true;
                    SSOLoginTxt.Enabled = true;
                }
                PasswordTxt.Enabled = true;
                CodeTOTP.Enabled = true;
                CodeTOTPSSO.Enabled = true;
                CodeTOTPPKI.Enabled = true;
                MessageLabel.Visible = false;
            }
            SharedUsers.Enabled = true;
            SharedUserCode.Enabled = true;
            SharedUserCode.Text = "";
            LoginBtn.Enabled = false;
            CancelBtn.Enabled = true;
            AuthOnStartup.Enabled = true;
            ResetSSO.Enabled = true;
            // Re-reads canSavePassword, because LoginBtn_Click disabled the checkbox without
            // checking it.
            RememberPassword.Enabled = LorvoNoSettings.GetBoolSetting("canSavePassword", false);
            Invalidate();
            if (!SharedUserLogin)
                UpdateConfirmState();
        }



        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels a close requested while Alt is the only modifier held, which covers Alt+F4.
            // CancelBtn_Click closes with no modifier held.
            if (ModifierKeys == Keys.Alt || ModifierKeys == Keys.F4)
                e.Cancel = true;
        }


        /// <summary>
        /// Shows the code field of the current mode, clears it and focuses it. ConnectionMode is
        /// locked so the mode cannot change while a code is expected. LoginBtn stays off until
        /// UpdateConfirmState sees a code typed.
        /// </summary>
        public void ShowTOTP()
        {
            ConnectionMode.Enabled = false;
            if (PKIMode)
            {
                CodeTOTPPKI.Visible = true;
                CodeTOTPPKIBorder.Visible = true;
                CodeTOTPPKI.Enabled = true;
                CodeTOTPPKI.Text = "";
                LoginBtn.Enabled = false;
                CodeTOTPPKI.Focus();
            }
            else if (SSOMode)
            {
                CodeTOTPSSO.Visible = true;
                CodeTOTPSSOBorder.Visible = true;
                CodeTOTPSSO.Enabled = true;
                CodeTOTPSSO.Text = "";
                LoginBtn.Enabled = false;
                CodeTOTPSSO.Focus();
            } else {
                CodeTOTP.Visible = true;
                CodeTOTPBorder.Visible = true;
                CodeTOTP.Enabled = true;
                CodeTOTP.Text = "";
                LoginBtn.Enabled = false;
                CodeTOTP.Focus();
            }

            Invalidate();
        }

        private void LoginTxt_TextChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
            if (dictData != null && dictData.ContainsKey(LoginTxt.Text))
            {
                PasswordTxt.Text = SecureUserPassword.ToInsecureString(SecureUserPassword.DecryptString(dictData[LoginTxt.Text]));
                RememberPassword.Checked = true;
            }
            else
            {
                PasswordTxt.Text = "";
                RememberPassword.Checked = false;
            }
        }

        private void PasswordTxt_TextChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
        }

        /// <summary>
        /// Rules by mode. Certificate mode needs a selected certificate. SSO mode needs a login
        /// that is not blank after trimming. Password mode needs a non-empty login and password. In
        /// each mode a non-empty code is also needed once its code field is visible.
        /// </summary>
        private void UpdateConfirmState()
        {
            if (PKIMode)
            {
                if (CodeTOTPPKI.Visible)
                    LoginBtn.Enabled = CertificateCombo.SelectedIndex >= 0 && CodeTOTPPKI.Text.Length > 0;
                else
                    LoginBtn.Enabled = CertificateCombo.SelectedIndex >= 0;
            }
            else if (SSOMode)
            {
                if (CodeTOTPSSO.Visible)
                    LoginBtn.Enabled = SSOLoginTxt.Text.Trim().Length > 0 && CodeTOTPSSO.Text.Length > 0;
                else
                    LoginBtn.Enabled = SSOLoginTxt.Text.Trim().Length > 0;
            }
            else
            {
                if (CodeTOTP.Visible)
                    LoginBtn.Enabled = PasswordTxt.Text.Length > 0 && LoginTxt.Text.Length > 0 && CodeTOTP.Text.Length > 0;
                else
                    LoginBtn.Enabled = PasswordTxt.Text.Length > 0 && LoginTxt.Text.Length > 0;
            }
        }

        /// <summary>
        /// 0xD is the carriage return sent by Enter; it moves to the password field once a login is
        /// typed.
        /// </summary>
        private void LoginTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0xD && LoginTxt.Text.Length > 0)
            {
                PasswordTxt.Focus();
            }
        }

        /// <summary>
        /// The password field is only visible in password mode, so Enter here either moves to the
        /// code field, if ShowTOTP revealed it, or submits.
        /// </summary>
        private void PasswordTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0xD && PasswordTxt.Text.Length > 0)
            {
                if (CodeTOTP.Visible)
                    CodeTOTP.Focus();
                else if (LoginTxt.Text.Length > 0)
                    LoginBtn_Click(sender, e);
            }
        }
        /// <summary>
        /// LoginBtn_Click does not check LoginBtn.Enabled, so Enter submits only when the
        /// conditions UpdateConfirmState uses with a visible code field hold.
        /// </summary>
        private void CodeTOTPSSO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0xD)
            {
                if (SSOLoginTxt.Text.Trim().Length > 0 && CodeTOTPSSO.Text.Length > 0)
                    LoginBtn_Click(sender, e);
            }
        }
        /// <summary>
        /// Same as the SSO handler, with the password-mode conditions.
        /// </summary>
        private void CodeTOTP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0xD)
            {
                if (PasswordTxt.Text.Length > 0 && LoginTxt.Text.Length > 0 && PasswordTxt.Text.Length > 0 && CodeTOTP.Text.Length > 0)
                    LoginBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// On first focus, moves to the password field when a login is already present, then
        /// submits if AutoLogin was armed.
        /// </summary>
        private void LoginForm_Activated(object sender, EventArgs e)
        {
            if (!ActivatedOnce)
            {
                ActivatedOnce = true;
                if (LoginTxt.Text != null && LoginTxt.Text.Length > 0)
                    PasswordTxt.Focus();
                // LoginBtn_Click ignores its arguments, so null sender and args are passed.
                if (AutoLogin)
                    LoginBtn_Click(null, null);
            }
        }

        /// <summary>
        /// Switches the form to shared-user selection. users and authModes must be parallel by
        /// index. Items.AddRange appends, so a second call adds the users again. LoginTxt keeps its
        /// text, which later prefixes the saved-password key.
        /// </summary>
        public void ShowSharedAccountUsers(string[] users, int[] authModes, string webSiteURL)
        {
            ConnectionMode.Enabled = false;
            SharedUserLogin = true;
            LoginTxt.Enabled = false;
            PasswordTxt.Enabled = false;
            CodeTOTP.Enabled = false;
            CertificateCombo.Enabled = false;
            CodeTOTPPKI.Enabled = false;
            CodeTOTPSSO.Enabled = false;
            AuthOnStartup.Enabled = true;
            WebSiteURL = webSiteURL;

            AuthModes = authModes;

            LoginBtn.Enabled = false;
            CancelBtn.Enabled = true;

            MessageLabel.Text = Properties.Resources.SharedAccountWarning;
            MessageLabel.ForeColor = Color.RoyalBlue;
            MessageLabel.Visible = true;

            ProgressAuth.Visible = false;


            SharedUsers.Visible = true;
            SharedUsers.Items.AddRange(users);

            sharedAccountControls.Visible = true;

            SharedUserCode.Enabled = false;

            RememberPassword.Enabled = LorvoNoSettings.GetBoolSetting("canSavePassword", false);
            Invalidate();
        }

        /// <summary>
        /// Adapts SharedUserCode to the chosen user's mode and clears it, which keeps LoginBtn off
        /// until new input arrives.
        /// </summary>
        private void SharedUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;

            LoginBtn.Enabled = false;
            SharedUserCode.Text = "";

            // An index beyond AuthModes is treated like having no selection.
            if (combo.SelectedIndex >= 0 && combo.SelectedIndex < AuthModes.Length )
            {
                if (AuthModes[combo.SelectedIndex] == 1)
                {
                    SharedUserCode.MaxLength = 6;
                    SharedUserCode.PasswordChar = '\u0000';
                    SharedUserCode.Placeholder = Properties.Resources.TOTPMode;
                    SharedUserCode.Visible = true;
                    ShowSharedPassword.Visible = false;
                    CurrentAuthMode = 1;
                }
                else if (AuthModes[combo.SelectedIndex] == 2)
                {
                    // 32767 is the default TextBox MaxLength, which undoes the 6-character limit
                    // set for code mode.
                    SharedUserCode.MaxLength = 32767;
                    SharedUserCode.PasswordChar = '*';
                    SharedUserCode.Visible = true;
                    ShowSharedPassword.Visible = true;
                    SharedUserCode.Placeholder = Properties.Resources.PasswordMode;
                    CurrentAuthMode = 2;

                    if (dictData != null && dictData.ContainsKey(LoginTxt.Text + "|" + SharedUsers.SelectedItem.ToString()))
                    {
                        SharedUserCode.Text = SecureUserPassword.ToInsecureString(SecureUserPassword.DecryptString(dictData[LoginTxt.Text + "|" + SharedUsers.SelectedItem.ToString()]));
                    }
                }
                else if (AuthModes[combo.SelectedIndex] == 3)
                {
                    MessageBox.Show(Properties.Resources.SharedUserShouldSwitch, "Information");
                    SharedUserCode.Enabled = false;
                    // Setting -1 runs this handler again through the else branch below. The return
                    // skips re-enabling SharedUserCode.
                    combo.SelectedIndex = -1;
                    return;
                }
                else //invalidated
                {
                    // The literal WEBSITE in the resource text is replaced with the URL given to
                    // ShowSharedAccountUsers.
                    MessageBox.Show(Properties.Resources.SharedAccountUnvalidated.Replace("WEBSITE", WebSiteURL), "Information");
                    SharedUserCode.Enabled = false;
                    combo.SelectedIndex = -1;
                    return;
                }

                SharedUserCode.Enabled = true;
            }
            else
            {
                SharedUserCode.Enabled = false;
            }
        }

        /// <summary>
        /// Code mode needs exactly 6 characters, matching MaxLength 6. Password mode needs any
        /// text.
        /// </summary>
        private void SharedUserCode_TextChanged(object sender, EventArgs e)
        {
            if (CurrentAuthMode == 1)
                LoginBtn.Enabled = SharedUserCode.Text.Length == 6;
            else
                LoginBtn.Enabled = SharedUserCode.Text.Length > 0;
        }


        /// <summary>
        /// Shows the certificate panel with the combo cleared and disabled, then looks up
        /// certificates on a worker thread. The result is applied back on the UI thread through
        /// Invoke. RememberPasswordLayout is hidden because no password is entered.
        /// </summary>
        private void setCertificateMode(object sender, EventArgs e)
        {
            PKIMode = true;
            SSOMode = false;
            PasswordPanel.Visible = false;
            SSOPanel.Visible = false;
            CertificateLayout.Visible = true;
            LoginBtn.Enabled = false;
            RememberPasswordLayout.Visible = false;

            CertificateCombo.Items.Clear();
            CertificateCombo.Enabled = false;
            Invalidate();

            Thread t = new Thread(() =>
            {
                // The ref arguments assign the form's Certificates and Details fields from the
                // worker thread, before the Invoke below reads them.
                bool res = BlueFilesContext.GetEligibleCertificates(ref Certificates, ref Details);
                Invoke(new MethodInvoker(delegate
                {
                    if (res)
                    {
                        // When there is no certificate or the lookup fails, a message is shown and
                        // the form falls back to password mode.
                        if (Details.Length == 0)
                        {
                            MessageBox.Show(Properties.Resources.NoCertificate);
                            setPasswordMode(sender, e);
                        }
                        else
                        {
                            CertificateCombo.Enabled = true;
                            CertificateCombo.Items.AddRange(Details);
                            Invalidate();
                        }

                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.ErrorGettingCertificate);
                        setPasswordMode(sender, e);
                    }
                }));
            });
            t.Start();
        }
        /// <summary>
        /// Clears the password fields except LoginTxt under forceLogin. LoginBtn stays disabled
        /// until the TextChanged handlers recompute it.
        /// </summary>
        private void setPasswordMode(object sender, EventArgs e)
        {
            PKIMode = false;
            SSOMode = false;
            SSOPanel.Visible = false;
            CertificateLayout.Visible = false;
            PasswordPanel.Visible = true;

            LoginBtn.Enabled = false;
            if (!forceLogin)
                LoginTxt.Text = "";
            PasswordTxt.Text = "";
            CodeTOTP.Text = "";
            RememberPasswordLayout.Visible = true;
            Invalidate();
        }
        /// <summary>
        /// Like setPasswordMode for the SSO panel. The remember-password option is hidden because
        /// SSO takes no password here.
        /// </summary>
        private void setSSOMode(object sender, EventArgs e)
        {
            PKIMode = false;
            SSOMode = true;
            SSOPanel.Visible = true;
            CertificateLayout.Visible = false;
            PasswordPanel.Visible = false;

            LoginBtn.Enabled = false;
            if (!forceLogin)
                SSOLoginTxt.Text = "";
            CodeTOTPSSO.Text = "";
            RememberPasswordLayout.Visible = false;
            Invalidate();
        }

        private void CertificateCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
        }

        private void CodeTOTPPKI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0xD)
            {
                if (CertificateCombo.SelectedIndex >= 0 && CodeTOTPPKI.Text.Length > 0)
                    LoginBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// Holds LorvoNoSettings.SettingsPublicLock across both the set and the Save, so the two
        /// run together under that lock.
        /// </summary>
        private void AuthOnStartup_CheckedChanged(object sender, EventArgs e)
        {
            lock (LorvoNoSettings.SettingsPublicLock)
            {
                LorvoNoSettings.SetBoolSetting("authOnStartup", AuthOnStartup.Checked);
                LorvoNoSettings.Save();
            }
        }

        /// <summary>
        /// Builds a fresh menu on each click. The items call the set*Mode methods directly, so
        /// their sender is the clicked MenuItem.
        /// </summary>
        private void ConnectionMode_Click(object sender, EventArgs e)
        {
            var contextMenu = new ContextMenu();
            var menuItemPassword = new MenuItem(Properties.Resources.PasswordMode);
            var menuItemPki = new MenuItem(Properties.Resources.CertificateMode);
            var menuItemSso = new MenuItem(Properties.Resources.SSOMode);

            contextMenu.MenuItems.AddRange(
                    new MenuItem[] { menuItemPassword, menuItemPki, menuItemSso });
            menuItemPassword.Click += setPasswordMode;
            menuItemPki.Click += setCertificateMode;
            menuItemSso.Click += setSSOMode;

            // Opens the menu just below the ConnectionMode label.
            contextMenu.Show(ConnectionModeContainer, new Point(0, ConnectionMode.Height));
        }

        /// <summary>
        /// Only reports the checkbox state; the caller decides whether and how to store the
        /// password.
        /// </summary>
        public bool SavePassword()
        {
            return RememberPassword.Checked;
        }

        private void showPassword_Click(object sender, EventArgs e)
        {
            if(PasswordTxt.PasswordChar == '*')
            {
                PasswordTxt.PasswordChar = '\u0000';
                ShowPassword.Image = Properties.Resources.eye_off;
            }
            else
            {
                PasswordTxt.PasswordChar = '*';
                ShowPassword.Image = Properties.Resources.eye;
            }
        }

        private void ShowSharedPassword_Click(object sender, EventArgs e)
        {
            if (SharedUserCode.PasswordChar == '*')
            {
                SharedUserCode.PasswordChar = '\u0000';
                ShowSharedPassword.Image = Properties.Resources.eye_off;
            }
            else
            {
                SharedUserCode.PasswordChar = '*';
                ShowSharedPassword.Image = Properties.Resources.eye;
            }
        }

        /// <summary>
        /// Each of these text and selection handlers only routes into UpdateConfirmState, so the
        /// button rules stay in one place.
        /// </summary>
        private void SSOLoginTxt_TextChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
        }

        private void CodeTOTPPKI_TextChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
        }

        private void CodeTOTPSSO_TextChanged(object sender, EventArgs e)
        {
            UpdateConfirmState();
        }
    }
}
