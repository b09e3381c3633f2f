using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Form to confirm a switch account when the linked user is different from the current user
    /// </summary>
    public partial class SwitchAccountLogin : Form, SwitchAccountObserver
    {
        /// <summary>
        /// Raised on the worker thread with the new session handle. This only happens when
        /// replaceSession is false and the switch returned a non-zero handle.
        /// </summary>
        public event Action<IntPtr> OpenedSession;

        IntPtr[] BFDllHandle = { IntPtr.Zero };

        private int UserAccountID;
        private string[] Certificates;
        private string[] Details;

        /// <summary>
        /// true if the SwitchAccount login will be auto clicked
        /// </summary>
        bool autoSwitchClick;
        /// <summary>
        /// true if the SwitchAccount login will close without knowning that the switching will suceed
        /// </summary>
        bool autoClose;

        /// <summary>
        /// Codes shown inside the UnknownError text for a personal account: 1001 when it needs
        /// authentication, 1002 when it has no session.
        /// </summary>
        const int ERROR_CODE_AUTH_PERSONNAL_ACCOUNT_NEEDPWD = 1001;
        const int ERROR_CODE_AUTH_PERSONNAL_ACCOUNT_NOSESSION = 1002;
        string AuthMode;

        /// <summary>
        /// True if the switch account replaces the current session, false if a session is created for this switch account 
        /// </summary>
        private bool replaceSession = true;

        /// <summary>
        /// The default-account choice taken at confirm, also used when an SSO switch completes
        /// </summary>
        private bool setDefaultAccount;
        
        /// <summary>
        /// SwitchAccount form creator
        /// </summary>
        /// <param name="UserAccountID">Account ID to connect to</param>
        /// <param name="replaceSession">True to replace the session when the switch account is successful, false to create a session</param>
        /// <param name="autoSwitch">True if no interaction from the user is needed</param>
        public SwitchAccountLogin(int UserAccountID, bool replaceSession = true, bool autoSwitch = false)
        {
            InitializeComponent();

            this.UserAccountID = UserAccountID;
            this.replaceSession = replaceSession;

            PasswordTxtBorder.Visible = false;
            ConnectToAccount.Visible = false;
            CertificateLayout.Visible = false;
            DefaultAccount.Visible = true;
            ResetSSO.Visible = false;
            // Checked mirrors whether this account is already the default. Hiding the box then
            // keeps it checked, so confirming never clears the current default.
            DefaultAccount.Checked = BlueFilesContext.MainContext.DefaultAccountID == UserAccountID;
            DefaultAccount.Visible = !DefaultAccount.Checked;
            autoSwitchClick = false;
            // The constructor only records the automatic click or close. Both run in OnShown,
            // because the form has no window yet at this point.
            if (autoSwitch)
            {
                var switchAccount = BlueFilesContext.MainContext.AssociatedAccounts.Where(acc => acc.account_id == this.UserAccountID);
                // Exactly one match is required. No match and duplicate IDs are both treated as
                // not found.
                if (switchAccount.Count() == 1)
                {
                    var account = switchAccount.First();
                    ConnectToAccount.Text = Properties.Resources.SwitchAccountAuto.Replace("%ACCOUNT%", account.identifier);
                    ConnectToAccount.Visible = true;
                    autoSwitchClick = true;
                }
                else
                {
                    if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                        Utils.Log("Autoswitch but no account found, so close the popup");
                    // close if not found
                    autoClose = true;
                }
            }
            else
                // SetConnectionMessage 
                // - set the label showing the account associated with the current account to switch
                // - set the error if needed
                SetConnectionMsg();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // for autoswitch
            if (autoSwitchClick)
                ConfirmBtn_Click(null, null);
            // close if not found
            else if (autoClose)
                this.Close();
        }

        /// <summary>
        /// Set the label for the connection message and error if needed
        /// </summary>
        private void SetConnectionMsg()
        {
            // Three states drive the layout: an open session (confirm right away), needAuth
            // (depends on shared and mode), and neither.
            var switchAccount = BlueFilesContext.MainContext.AssociatedAccounts.Where(acc => acc.account_id == this.UserAccountID);

            if (switchAccount.Count() == 1)
            {
                var account = switchAccount.First();

                // associated account not locked
                if (account.hasSession)
                {
                    ConnectToAccount.Visible = true;

                    // shared or personal account
                    if (account.shared)
                        ConnectToAccount.Text = Properties.Resources.SwitchAccountShared.Replace("%USER%", account.login).Replace("%ACCOUNT%", account.identifier);
                    else
                        ConnectToAccount.Text = Properties.Resources.SwitchAccountPersonal.Replace("%ACCOUNT%", account.identifier);
                    ConfirmBtn.Enabled = true;

                    DefaultAccount.Visible = BlueFilesContext.MainContext.DefaultAccountID != this.UserAccountID;
                    DefaultAccount.Enabled = true;
                }
                // associated account locked
                else if (account.needAuth)
                {
                    // shared
                    if (account.shared)
                    {
                        // password authentication
                        if (account.mode == "password")
                        {
                            // Confirm stays disabled until text is typed, through
                            // PasswordTxt_TextChanged.
                            PasswordTxtBorder.Visible = true;
                            ConnectToAccount.Visible = true;
                            ConnectToAccount.Text = Properties.Resources.SwitchAccountPwdShared.Replace("%USER%", account.login).Replace("%ACCOUNT%", account.identifier);
                        }
                        // auth by certificate
                        else if (account.mode == "certificate")
                        {
                            ConnectToAccount.Text = Properties.Resources.SwitchAccountCertificate.Replace("%USER%", account.login).Replace("%ACCOUNT%", account.identifier);
                            ConnectToAccount.Visible = true;
                            // Confirm is enabled later, only when a certificate is chosen in the
                            // combo.
                            LoadCertificates();
                        }
                        // authentification SSO
                        else if (account.mode == "sso")
                        {

                            ConnectToAccount.Text = Properties.Resources.SwitchAccountSSO.Replace("%USER%", account.login).Replace("%ACCOUNT%", account.identifier);
                            ConnectToAccount.Visible = true;
                            ConfirmBtn.Enabled = true;
                            // SSO needs no input, so confirm is enabled at once. ResetSSO is
                            // offered only in this mode.
                            ResetSSO.Visible = true;
                        }
                    }
                    // personal
                    else
                    {
                        // The return skips enabling the default-account box. Any shared mode other
                        // than the three above leaves confirm disabled.
                        OtherErrors(Properties.Resources.UnknownError.Replace("%CODE%", ERROR_CODE_AUTH_PERSONNAL_ACCOUNT_NEEDPWD.ToString()));
                        ConnectToAccount.Text = "";
                        return;
                    }


                    DefaultAccount.Visible = BlueFilesContext.MainContext.DefaultAccountID != this.UserAccountID;
                    DefaultAccount.Enabled = true;
                }
                // account not locked 

                else
                {
                    ConnectToAccount.Visible = true;
                    if (account.shared)
                        ConnectToAccount.Text = Properties.Resources.SwitchAccountShared.Replace("%USER%", account.login).Replace("%ACCOUNT%", account.identifier);
                    else
                        OtherErrors(Properties.Resources.UnknownError.Replace("%CODE%", ERROR_CODE_AUTH_PERSONNAL_ACCOUNT_NOSESSION.ToString()));

                    DefaultAccount.Visible = BlueFilesContext.MainContext.DefaultAccountID != this.UserAccountID;
                    DefaultAccount.Enabled = true;


                    ConfirmBtn.Enabled = true;

                }
            }
            else
            {
                ConnectToAccount.Text = "";
                OtherErrors(Properties.Resources.SwitchAccountNotFound);
            }
        }

        /// <summary>
        /// Load eligible certificate to select for switchAccount
        /// </summary>
        private void LoadCertificates()
        {
            // Confirm and cancel are disabled while the worker fetches. Cancel comes back on every
            // outcome, confirm only through a certificate selection.
            CertificateCombo.Enabled = false;
            CertificateLayout.Visible = true;
            ConfirmBtn.Enabled = false;
            CancelBtn.Enabled = false;
            // Called from the constructor: the worker's Invoke needs the window handle.
            if (!IsHandleCreated)
                CreateHandle();
            var thrCertificate = new System.Threading.Thread(delegate ()
            {
                // Certificates and Details are parallel arrays filled on the worker thread. They
                // are read only inside the Invoke below, on the UI thread.
                var ret = BlueFilesContext.GetEligibleCertificates(ref Certificates, ref Details);

                // Nothing is shown once the form is closed; InvalidOperationException is ignored
                // in case the handle goes away between this check and the Invoke.
                if (!this.IsHandleCreated || this.IsDisposed)
                    return;
                try
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        CancelBtn.Enabled = true;
                        if (ret == true)
                        {
                            if (Details.Length == 0)
                            {
                                ErrorMsg.Text = Properties.Resources.NoCertificate;
                                ShowErrorMsg();
                                return;
                            }

                            CertificateCombo.Enabled = true;
                            // Details are added in order, so the combo's SelectedIndex indexes
                            // Certificates in ConfirmBtn_Click.
                            CertificateCombo.Items.AddRange(Details);
                            this.Invalidate();
                            return;
                        }
                        else
                        {
                            ErrorMsg.Text = Properties.Resources.ErrorGettingCertificate;
                            ShowErrorMsg();
                            return;
                        }
                    });
                }
                catch (InvalidOperationException)
                { }
            });
            thrCertificate.Start();
        }

        /// <summary>
        /// On cancel click: Close the switch account form
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                Utils.Log("Switching cancelled");
            Close();
        }

        /// <summary>
        /// On confirm: switch account
        /// </summary>
        private void ConfirmBtn_Click(object sender, EventArgs e)
        {

            // Disable GUI before connection
            CertificateCombo.Enabled = false;
            // Inputs stay disabled while the worker runs, so a second click or Enter cannot start
            // another switch.
            PasswordTxt.Enabled = false;
            ShowPassword.Enabled = false;
            ConfirmBtn.Enabled = false;
            CancelBtn.Enabled = false;
            DefaultAccount.Enabled = false;

            var switchAccount = BlueFilesContext.MainContext.AssociatedAccounts.Where(acc => acc.account_id == this.UserAccountID);

            if (switchAccount.Count() != 1)
            {
                OtherErrors(Properties.Resources.SwitchAccountNotFound);
                return;
            }

            MessageLabel.Visible = true;
            MessageLabel.Text = Properties.Resources.Authenticating;
            MessageLabel.ForeColor = Color.RoyalBlue;
            // Refresh paints the message now instead of waiting for the next paint pass.
            MessageLabel.Refresh();
            ProgressAuth.Visible = true;

            // Dialog values are read here on the UI thread before the worker starts.
            // CertificateCombo.Visible is false whenever its hidden CertificateLayout parent is
            // hidden, so a certificate is only read in certificate mode.
            string certif = null;
            if (CertificateCombo.Visible)
                certif = Certificates[CertificateCombo.SelectedIndex];
            string password = PasswordTxt.Visible ? PasswordTxt.Text : null;
            bool resetSSO = ResetSSO.Checked;
            setDefaultAccount = DefaultAccount.Checked;

            var thr = new Thread(delegate ()
            {
                // The lazy query is evaluated again here against the current account list.
                var account = switchAccount.First();

                IntPtr SwitchSession = IntPtr.Zero;
                if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                    Utils.Log("Switch account from popup (after clicking validate, or simulating a click on validate for autoswitch");

                // password authentication
                if (account.mode == "password")
                    SwitchSession = BlueFilesContext.SwitchAccount(this, account, password, IntPtr.Zero, replaceSession, setDefaultAccount);
                // authentification par certificat
                else if (account.mode == "certificate")
                    SwitchSession = BlueFilesContext.SwitchAccount(this, account, certif, IntPtr.Zero, replaceSession, setDefaultAccount);
                // SSO authentication
                else if (account.mode == "sso")
                {
                    // if session doesn't exist, we authenticate the user by SSO
                    if (!account.hasSession)
                    {
                        // A temporary context handles the SSO request and is unregistered once
                        // SwitchSSO returns. SSOAuthenticated completes the switch.
                        var ssomanager = new BlueFilesContext(IntPtr.Zero);
                        SwitchSession = ssomanager.SwitchSSO(this, account.identifier, resetSSO, replaceSession);
                        ssomanager.UnregisterContext();
                    }
                    else
                        // else we switch the account directly
                        SwitchSession = BlueFilesContext.SwitchAccount(this, account, null, IntPtr.Zero, replaceSession, setDefaultAccount);
                }

                // Only the caller that wanted a separate session receives the handle.
                if (!replaceSession && SwitchSession != IntPtr.Zero)
                    OpenedSession?.Invoke(SwitchSession);
            });
            this.Invalidate(true);
            thr.Start();
        }

        /// <summary>
        /// Callback called at the end of an ssoAuthenticate request, after the prelogon request
        /// </summary>
        /// <param name="ssoParameters">SSO authentication token</param>
        /// <param name="SwitchSession">Pointer to SessionInstance</param>
        public void SSOAuthenticated(string ssoParameters, IntPtr SwitchSession)
        {
            // Errors are shown through Invoke because this callback may arrive off the UI thread.
            var switchAccount = BlueFilesContext.MainContext.AssociatedAccounts.Where(acc => acc.account_id == this.UserAccountID);
            if (switchAccount.Count() != 1)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    OtherErrors(Properties.Resources.SwitchAccountNotFound);
                    return;
                });
                return;
            }
                
            var account = switchAccount.First();
            BlueFilesContext.SwitchAccount(this, account, ssoParameters, SwitchSession, replaceSession, setDefaultAccount);
        }

        /// <summary>
        /// Callback called by plugin.dll when the password to switch account is incorrect
        /// </summary>
        public void WrongPassword()
        {

            // unhide password if needed
            if (!PasswordTxt.Visible)
            {
                // A hidden password box means no password was typed, so the box is revealed with
                // the changed-password message.
                ErrorMsg.Text = Properties.Resources.SwitchAccountChangedPwd;
                PasswordTxt.Enabled = true;
                PasswordTxtBorder.Visible = true;
            }
            else
                ErrorMsg.Text = Properties.Resources.SwitchAccountBadPwd;
            ShowErrorMsg();
        }

        /// <summary>
        /// Callback called by plugin.dll when the account to switch is locked
        /// </summary>
        public void LockedAccount()
        {
            ErrorMsg.Text = Properties.Resources.SwitchAccountLocked;
            ShowErrorMsg();
        }

        /// <summary>
        /// Callback called by plugin.dll when an error occured with the switch account
        /// </summary>
        /// <param name="error">Error msg</param>
        public void OtherErrors(string error)
        {
            ErrorMsg.Text = error;
            ShowErrorMsg();
        }

        /// <summary>
        /// Show the error msg label and reset fields
        /// </summary>
        private void ShowErrorMsg()
        {
            // Clearing the selection and the password fires the two change handlers, which disable
            // confirm. After any error, the user must re-enter input or cancel.
            CertificateCombo.Enabled = true;
            CertificateCombo.SelectedIndex = -1;
            ErrorMsg.Visible = true;
            PasswordTxt.Text = "";
            PasswordTxt.Enabled = true;
            CancelBtn.Enabled = true;
            MessageLabel.Visible = false;
            ProgressAuth.Visible = false;
        }

        /// <summary>
        /// OnTextChanged of password txt: Enable confirm btn is password is not empty
        /// </summary>
        private void PasswordTxt_TextChanged(object sender, EventArgs e)
        {
            ConfirmBtn.Enabled = PasswordTxt.Text.Length > 0;
        }

        /// <summary>
        /// Change eye image and hide or unhide the password when clicking on the eye button
        /// </summary>
        private void ShowPassword_Click(object sender, EventArgs e)
        {
            // A PasswordChar of '\0' shows the text in plain form.
            if (this.PasswordTxt.PasswordChar == '*')
            {
                PasswordTxt.PasswordChar = '\0';
                ShowPassword.Image = Properties.Resources.eye_off;
            }
            else
            {
                PasswordTxt.PasswordChar = '*';
                ShowPassword.Image = Properties.Resources.eye;
            }
        }

        /// <summary>
        /// Fire button confirm on <enter> key
        /// </summary>
        private void PasswordTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is Enter. It uses the same non-empty rule that enables the confirm button.
            if (e.KeyChar == '\r' && PasswordTxt.Text.Length > 0)
                ConfirmBtn_Click(sender, null);
        }

        /// <summary>
        /// Enable confirm button if a certificate is selected
        /// </summary>
        private void CertificateCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected.
            ConfirmBtn.Enabled = CertificateCombo.SelectedIndex >= 0;
        }

        /// <summary>
        /// Call On close on main ui thread
        /// </summary>
        /// <param name="success">Whether the connection was successful or not</param>
        public void InvokeClose(bool success)
        {
            // Does nothing if the window was never created or is disposed.
            // InvalidOperationException is ignored in case the handle goes away between this check
            // and the Invoke.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                                Utils.Log("Close invoked!");
                            Close();
                        });
                    }
                    catch (InvalidOperationException)
                    { }
                }
                else
                {
                    if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                        Utils.Log("Close on main thread!");
                    Close();
                }

            }
        }

        /// <summary>
        /// Call OnWrongPAssword on main ui thread
        /// </summary>
        public void InvokeWrongPassword()
        {
            // Invoke blocks the calling thread until the handler has run on the UI thread.
            this.Invoke((MethodInvoker)delegate // runs on UI thread
            {
                WrongPassword();
            });
        }

        /// <summary>
        /// Call OnLockedAccount on main ui thread
        /// </summary>
        public void InvokeLockedAccount()
        {
            this.Invoke((MethodInvoker)delegate // runs on UI thread
            {
                LockedAccount();
            });
        }

        /// <summary>
        /// Call OnOtherErrors on main ui thread
        /// </summary>
        /// <param name="error">Error msg</param>
        public void InvokeOtherErrors(string error)
        {
            this.Invoke((MethodInvoker)delegate // runs on UI thread
            {
                OtherErrors(error);
            });
        }
    }
}
