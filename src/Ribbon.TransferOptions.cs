/*
 * Ribbon callbacks that set per-mail transfer options and add special attachments. Each option
 * handler resolves the mail with GetMailItem, then its BlueFilesContext with GetBlueFilesContext,
 * passing the control's own context only when the control sits in an explorer. It then changes one
 * setting on that context, or opens a dialog bound to it, and invalidates the ribbon so the toggle
 * states are redrawn. AddSpecialAttachment stores a file as a FileEntry in the context and turns
 * on secure sending for files that do not come from the mail.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Outlook;
using System;
using System.IO;
using System.Windows.Forms;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;


namespace OutlookAddinFromAPI
{
    public partial class Ribbon : IRibbonExtensibility
    {
        private void AddSpecialAttachment(MailItem Item, BlueFilesContext CurrentContext, FileEntry.FileSource source, string path, bool isDir, long size, object attachment = null)
        {
            // The attachment pane is created at most once per context, and never for files whose
            // source is the mail itself.
            if (source != FileEntry.FileSource.SRC_MAIL &&
                !SpecialAttachmentPanes.ContainsKey(CurrentContext))
            {
                    CreateAttachmentPane(Item, CurrentContext);
            }
            FileEntry FileToAdd = new FileEntry();
            FileToAdd.size = size;
            FileToAdd.isdir = isDir;
            FileToAdd.fullpath = path;
            FileToAdd.source = source;
            // The name is taken after unescaping and trimming a trailing slash, so a folder such
            // as "docs/My%20Dir/" gives "My Dir" rather than an empty name.
            FileToAdd.name = Path.GetFileName(Uri.UnescapeDataString(path).TrimEnd('/'));
            FileToAdd.attachment = attachment;
            CurrentContext.AddSpecialAttachments(FileToAdd);
            // Invalidating BlueFilesAttachments makes the ribbon query that control again, so the
            // new entry is listed.
            ribbon.InvalidateControl("BlueFilesAttachments");
            // Any other file goes only with a secure transfer: secure sending is turned on as a
            // click on SendWithLorvoNo does, and AlertBigFiles says so unless it was turned off.
            if (source != FileEntry.FileSource.SRC_MAIL && !(CurrentContext.AutoSecuredSending || CurrentContext.ManualSecuredSending))
            {
                SecureSending(new SendWithLorvoNoControl { Context = Item.GetInspector }, true);
                if (LorvoNoSettings.GetBoolSetting("alertBigFiles", true))
                    ParentWndWrapper.CenterForm(new AlertBigFiles(), true);
            }
        }

        /// <summary>The SendWithLorvoNo button of a mail's window, for AddSpecialAttachment.</summary>
        private sealed class SendWithLorvoNoControl : IRibbonControl
        {
            /// <summary>
            /// The Id and Context match the real button, so SecureSending acts on this mail's
            /// inspector as if the button had been clicked.
            /// </summary>
            public string Id { get { return "SendWithLorvoNo"; } }
            public object Context { get; set; }
            public string Tag { get { return ""; } }
        }

        public void SetPassword(Microsoft.Office.Core.IRibbonControl control, bool isPressed)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context,ref isExplorer);
            // When the control is in an explorer, the ribbon control's own context is passed so the
            // options still attach to a context.
            BlueFilesContext AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            // ForcePassword becomes true only when it was false and the button reports pressed. If
            // it is already true, any call clears it, so a second press turns it off.
            if (!AFContext.ForcePassword && isPressed)
                AFContext.ForcePassword = true;
            else
                AFContext.ForcePassword = false;
            ribbon.Invalidate();
        }
        public void ShowAdvancedOptions(Microsoft.Office.Core.IRibbonControl control)
        {
            BlueFilesContext AFContext = null;
            // Only the btnCT button passes a mail context. Other buttons open AdvancedOptions with
            // a null context.
            if(control.Id == "BlueFilesGroup__btnCT")
            {
                bool isExplorer = false;
                MailItem Item = GetMailItem(control.Context, ref isExplorer);
                AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            }
            ParentWndWrapper.CenterForm(new AdvancedOptions(AFContext), true);
        }
        public void SetPDFDownloadable(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            // This handler returns without changing anything when no context is found.
            if (AFContext == null)
                return;
            // The flag is flipped from its stored value, and the pressed argument is ignored. The
            // ribbon's toggle state therefore follows the context, not the click.
            AFContext.PDFDownloadable = !AFContext.PDFDownloadable;
            ribbon.Invalidate();
        }
        public void SetPDFPrintable(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            // As with PDFDownloadable, the stored flag is flipped and pressed is not read.
            AFContext.PDFPrintable = !AFContext.PDFPrintable;
            ribbon.Invalidate();
        }
        public void SetStorageDelay(Microsoft.Office.Core.IRibbonControl control)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            // The StorageDelay dialog receives the context, and the ribbon is invalidated after
            // CenterForm returns.
            ParentWndWrapper.CenterForm(new StorageDelay(AFContext), true);
            ribbon.Invalidate();
        }
        public void SetCompressFile(Microsoft.Office.Core.IRibbonControl control, bool pressed)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext AFContext = GetBlueFilesContext(Item, (isExplorer) ? control.Context : null);
            // Unlike the PDF toggles, ZipContent takes the button's pressed state directly.
            AFContext.ZipContent = pressed;
            ribbon.Invalidate();
        }
    }
}
