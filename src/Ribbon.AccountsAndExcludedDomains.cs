/*
 * Ribbon callbacks that control an associated-account switcher menu and a toggle for forcing sends
 * to excluded domains. Most callbacks resolve the mail item from the control context and then its
 * BlueFiles context, passing the control context only in explorer windows. They then read or
 * change flags on that context. The account menu is built as dynamic customUI XML whose buttons
 * call back into SwitchAccount. State changes end with ribbon.Invalidate so Office queries the
 * getters again.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Outlook;
using CircularProgressBar;

namespace OutlookAddinFromAPI
{
    public partial class Ribbon : IRibbonExtensibility
    {

        public bool AssociatedAccountsVisibility(IRibbonControl control)
        {
            string ctrlId = control.Id;
            bool isExplorer = false;
            MailItem item = GetMailItem(control.Context, ref isExplorer);
            // Falls back to MainContext when no per-item context is found, so bfContext is null
            // only when MainContext is also null.
            BlueFilesContext bfContext = GetBlueFilesContext(item, isExplorer ? control.Context : null) ?? BlueFilesContext.MainContext;
            if (ctrlId == "AssociatedAccountsCompose")
            {
                // The compose variant stays hidden when the context has a parent content name or a
                // non-zero forward transfer handle.
                if (bfContext == null || bfContext.ParentContentName != null || bfContext.ForwardTransferHandle != IntPtr.Zero)
                {
                    return false;
                }
            }
            bool canUseBFButtons = bfContext != null && bfContext.Authenticated;
            if (bfContext != null)
            {
                canUseBFButtons = canUseBFButtons && bfContext.Authenticated;
            }
            // Visible only for an authenticated context with at least one associated account.
            return bfContext != null && canUseBFButtons && bfContext.AssociatedAccounts != null && bfContext.AssociatedAccounts.Count > 0;
        }

        public string GetAssociatedAccounts(IRibbonControl control)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("<menu xmlns=\"http://schemas.microsoft.com/office/2009/07/customui\">");
            // The menu always lists MainContext's accounts, whatever item or window the menu
            // belongs to.
            foreach (AssociatedAccount account in BlueFilesContext.MainContext.AssociatedAccounts)
            {
                // Account 42 yields id "UserAccount_42"; SwitchAccount splits on '_' and parses
                // element 1 back to 42.
                builder.Append("<button id=\"UserAccount_");
                builder.Append(account.account_id);
                builder.Append("\" label=\"");
                // Shared accounts show "login (identifier)" and others just the identifier, each
                // escaped so it stays valid inside the XML attribute.
                if (account.shared)
                {
                    builder.Append(System.Security.SecurityElement.Escape(account.login));
                    builder.Append(" (");
                    builder.Append(System.Security.SecurityElement.Escape(account.identifier));
                    builder.Append(")");
                }
                else
                {
                    builder.Append(System.Security.SecurityElement.Escape(account.identifier));
                }
                builder.Append("\" onAction=\"SwitchAccount\" />");
            }
            builder.Append("</menu>");

            return builder.ToString();
        }

        public void SwitchAccount(IRibbonControl control)
        {
            // Switching is refused while any reply, transfer or reader window is tracked.
            if (BlueFilesContext.Replies.Count > 0 || BlueFilesContext.Transfers.Count > 0 || BlueFilesContext.Readers.Count > 0)
            {
                MessageBox.Show(Properties.Resources.CloseBFWindows);
                return;
            }

            string[] list = control.Id.Split('_');
            // int.Parse throws if the part after the underscore is not a number.
            int accountId = int.Parse(list[1]);

            SwitchAccountLogin switchAccountLogin = new SwitchAccountLogin(accountId, true, false);
            // Invalidating after the form closes makes visibility and menu contents reflect the
            // new account.
            switchAccountLogin.FormClosed += delegate { ribbon.Invalidate(); };
            ParentWndWrapper.CenterForm(switchAccountLogin, true);
        }

        public bool IsForceExcluded(IRibbonControl control)
        {
            bool isExplorer = false;
            MailItem item = GetMailItem(control.Context, ref isExplorer);

            // A null context gives false through the null-conditional access and the == true
            // comparison.
            return GetBlueFilesContext(item, isExplorer ? control.Context : null)?.ForceExcludedDomains == true;
        }

        public void ForceExcluded(IRibbonControl control, bool pressed)
        {
            bool isExplorer = false;
            MailItem item = GetMailItem(control.Context, ref isExplorer);

            BlueFilesContext bfContext = GetBlueFilesContext(item, isExplorer ? control.Context : null);
            if (bfContext == null)
                return;
            bfContext.ForceExcludedDomains = pressed;
            if (pressed)
            {
                // Forcing excluded domains also turns manual secured sending on.
                bfContext.ManualSecuredSending = true;
            }
            else
            {
                bool isNotifDisplayed = false;
                bool hasExcludedRecipients = false;
                // On release, recipients are rechecked; secured sending is switched off only if
                // excluded recipients remain and no notification was shown.
                bfContext.CheckExcludedRecipients(item, ref isNotifDisplayed, ref hasExcludedRecipients);
                if (!isNotifDisplayed && hasExcludedRecipients)
                {
                    bfContext.ManualSecuredSending = false;
                }
            }
            if (ExcludeDomainPanes.ContainsKey(bfContext))
            {
                ExcludedDomainsAlertPane pane = (ExcludeDomainPanes[bfContext].Control as ExcludedDomainsAlertPane);
                // Keeps the alert pane checkbox in step with the ribbon toggle, writing it only
                // when the two differ.
                if (pane != null && pane.ForceLorvoNoForAll.Checked != bfContext.ForceExcludedDomains)
                {
                    pane.ForceLorvoNoForAll.Checked = bfContext.ForceExcludedDomains;
                }
            }
            ribbon.Invalidate();
        }

        public bool HasExcluded(IRibbonControl control)
        {
            bool isExplorer = false;
            MailItem item = GetMailItem(control.Context, ref isExplorer);

            BlueFilesContext bfContext = GetBlueFilesContext(item, isExplorer ? control.Context : null);
            if (bfContext == null)
            {
                return false;
            }

            // True whenever an excluded-domain list exists, even an empty one.
            return bfContext.ExcludedDomains != null;
        }
    }
}
