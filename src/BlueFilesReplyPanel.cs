/*
 * Shows the password-protected state of a reply as a panel with up to three notices, a password
 * reveal toggle and a detach button, all driven by the flags of the shared BlueFilesContext. The
 * constructor picks which notices to show from those flags, and the detach button clears them.
 * Whenever the layout resizes or the recipients warning toggles, the panel works out the height it
 * needs and passes it to the host through UpdateHeight. RemovePanel is the host's hook for taking
 * the panel away after a detach.
 */
using OutlookAddinFromAPI.Properties;
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class BlueFilesReplyPanel : UserControl
    {
        private BlueFilesContext context;
        private bool IsShowingPassword = false;
        /// <summary>
        /// Holds the last height passed to UpdateHeight, so the callback fires only when the
        /// computed value actually changes.
        /// </summary>
        private int LastComputedSize;

        public Action RemovePanel;

        public Action<int> UpdateHeight;

        public BlueFilesReplyPanel(BlueFilesContext bfc)
        {
            this.InitializeComponent();
            context = bfc;
            MandatoryRecipients.Visible = false;
            PasswordWarn.Visible = false;
            CantAddNoBP.Visible = false;
            // The password notice is shown when the root content has a password and either the
            // password is known or the user has root access. Otherwise, the four listed flag
            // combinations show the cannot-add notice, and any other combination leaves every
            // notice hidden.
            if (bfc.RootContentHasPassword && (bfc.Password is object || bfc.HasRootAccess))
            {
                PasswordWarn.Visible = true;
                CantAddNoBP.Visible = false;
            }
            else if ((!bfc.IsRootOwner && !bfc.RootContentHasPassword) ||
                    (!bfc.IsRootOwner && bfc.RootContentHasPassword && !bfc.HasRootAccess && bfc.Password == null) ||
                    (bfc.IsRootOwner && !bfc.RootContentHasPassword && !bfc.HasRootAccess) ||
                    (bfc.IsRootOwner && bfc.RootContentHasPassword && !bfc.HasRootAccess && bfc.Password == null))
            {
                PasswordWarn.Visible = false;
                CantAddNoBP.Visible = true;
            }
        }

        private void ShowPassword_Click(object sender, EventArgs e)
        {
            if (!IsShowingPassword)
            {
                ShowPassword.Image = Resources.eye_off;
                if (context.Password != null)
                {
                    PasswordLabel.Text = context.Password;
                }
                else
                {
                    // With no password on the context, it is read from the root content. A null
                    // result leaves the label text as it was, although the icon and the toggle
                    // state still flip.
                    var pswd = context.GetPasswordFromRootContent();
                    if (pswd != null)
                        PasswordLabel.Text = pswd;
                }
            }
            else
            {
                ShowPassword.Image = Resources.eye;
                PasswordLabel.Text = "************";
            }
            IsShowingPassword = !IsShowingPassword;
        }

        private void DetachReply_Click(object sender, EventArgs e)
        {
            context.ParentContentName = null;
            context.HasPassword = false;
            context.Password = null;
            context.LinkedContents = null;
            context.IsRootOwner = false;
            context.HasRootAccess = false;
            RemovePanel?.Invoke();
        }

        private void GlobalLayout_SizeChanged(object sender, EventArgs e)
        {
            float dpiRatio;
            // Summed heights are divided by DpiY/144. For example, a 40-pixel button plus the
            // 32-pixel margin reports 72 at 144 DPI and 36 at 288 DPI.
            using (System.Drawing.Graphics graphics = this.CreateGraphics()) dpiRatio = graphics.DpiY / 144;
            var computedsize = (int)((((MandatoryRecipients.Visible ? MandatoryRecipients.Height : 0)
                    + (PasswordWarn.Visible ? PasswordWarn.Height : 0)
                    + (NoBPWarnLayout.Visible ? NoBPWarnLayout.Height : 0) + DetachReply.Height + 32)) / dpiRatio);
            if (computedsize != LastComputedSize)
            {
                LastComputedSize = computedsize;
                UpdateHeight?.Invoke(computedsize);
            }
        }

        public void WarnMandatoryRecipients(bool checkRecipient)
        {
            // Invoke runs the change on the UI thread and waits for it. The height is then
            // recomputed directly, since the visibility flip alone may not raise SizeChanged.
            this.Invoke(new MethodInvoker(() =>
            {
                if(checkRecipient)
                {
                    MandatoryRecipients.Visible = false;
                }
                else
                {
                    MandatoryRecipients.Visible = true;
                }
                GlobalLayout_SizeChanged(null, null);
            }));
        }
    }
}
