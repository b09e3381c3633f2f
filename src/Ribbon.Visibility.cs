/*
 * Ribbon callbacks that decide whether controls are shown or enabled. Each one finds the mail item
 * behind a ribbon control and answers a yes/no question about it. Most of them follow one pattern:
 * GetMailItem reports through a ref flag whether the context is an explorer, and only then is the
 * control context passed to GetBlueFilesContext, whose flags drive the answer. ConnectVisibility
 * and CurrentUserVisibility test the same condition with opposite results. LorvoNoOpenVisible
 * parses the HTML body instead.
 */
using System;
using System.Linq;

using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using HtmlAgilityPack;

namespace OutlookAddinFromAPI
{
    public partial class Ribbon : Office.IRibbonExtensibility
    {
        public bool IsPDFPrintable(Office.IRibbonControl control)
        {
            bool isExplorer = false;
            Outlook.MailItem mailItem = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext bfContext = GetBlueFilesContext(mailItem, isExplorer ? control.Context : null);
            return bfContext != null && bfContext.PDFPrintable;

        }
        public bool hasNextcloud(Office.IRibbonControl control)
        {
            bool isExplorer = false;
            Outlook.MailItem mailItem = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext bfContext = GetBlueFilesContext(mailItem, isExplorer ? control.Context : null);
            if (bfContext != null && bfContext.Authenticated && bfContext.HasNextcloudAccount)
                return true;
            return false;
        }
        public bool hasBFAttachments(Office.IRibbonControl control)
        {
            bool isExplorer = false;
            Outlook.MailItem mailItem = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext bfContext = GetBlueFilesContext(mailItem, isExplorer ? control.Context : null);
            if (bfContext == null)
                return false;
            // Only special attachments whose source is not SRC_MAIL are counted. For example, a
            // context holding two SRC_MAIL entries and nothing else yields a count of 0, so this
            // returns false.
            return bfContext.SpecialAttachments.Where(fe => fe.source != FileEntry.FileSource.SRC_MAIL).Count() > 0;
        }

        public bool LorvoNoOpenVisible(Office.IRibbonControl control)
        {
            // Any exception while reading the item or parsing its HTML is swallowed, and the
            // method falls through to false.
            try
            {
                var explorer = control.Context as Outlook.Explorer;
                Outlook.MailItem mailItem;
                // Outlook's Selection collection is 1-based, so Selection[1] is the one selected
                // item. The as cast gives null for a selected item that is not a MailItem. With no
                // item or several items selected, or with a non-explorer context, GetMailItem
                // resolves the item instead.
                if (explorer != null && explorer.Selection != null && explorer.Selection.Count == 1)
                    mailItem = explorer.Selection[1] as Outlook.MailItem;
                else
                {
                    bool unused = false;
                    mailItem = GetMailItem(control.Context, ref unused);
                }
                if (mailItem != null && mailItem.HTMLBody != null && mailItem.HTMLBody.Length > 0)
                {
                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(mailItem.HTMLBody);
                    var node = doc.DocumentNode.SelectSingleNode("//bluefiles");
                    // The button shows only when the body has a lorvono element whose server
                    // attribute equals the configured server; a missing attribute compares as an
                    // empty string.
                    if (node != null && node.GetAttributeValue("server", "") == LorvoNoSettings.GetStringSetting("server"))
                        return true;
                }
            } catch (Exception)
            { }
            return false;
        }

        public bool ConnectVisibility(Office.IRibbonControl control)
        {
            bool isExplorer = false;
            Outlook.MailItem mailItem = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext context = GetBlueFilesContext(mailItem, isExplorer ? control.Context : null);
            // When there is no context for the item, the shared main context is used, so the flag
            // checks below never read from null.
            if (context == null)
                context = BlueFilesContext.MainContext;
            // A parent content name or a non-zero forward transfer handle hides this control.
            // CurrentUserVisibility shows its own control in exactly that case.
            if (context.ParentContentName != null || context.ForwardTransferHandle != IntPtr.Zero)
                return false;
            return true;
        }
        public bool CurrentUserVisibility(Office.IRibbonControl control)
        {
            bool isExplorer = false;
            Outlook.MailItem mailItem = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext context = GetBlueFilesContext(mailItem, isExplorer ? control.Context : null);
            if (context == null)
                context = BlueFilesContext.MainContext;
            if (context.ParentContentName != null || context.ForwardTransferHandle != IntPtr.Zero)
                return true;
            return false;
        }

    }

}
