/*
 * Connects the add-in's ribbon to Outlook mail events and keeps one BlueFilesContext for each
 * draft being composed. Ribbon_Load runs as the ribbon XMLs' onLoad callback and hooks sending,
 * new inspector windows, and the active explorer's selection changes and inline responses. Each
 * draft then gets its own context, copied from the main context and stored in Contextes under the
 * mail item. That context is kept in step with the draft's recipient, delivery-report and
 * attachment changes. On send, ItemSend either lets the context run its secure send or restores
 * the delivery-report choice and lets the mail go out normally; RemoveContext then drops the
 * context along with its task panes and any inline close handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using OutlookAddinFromAPI.Properties;
using Keyboard = System.Windows.Input.Keyboard;
using System.IO;
using OutlookAddinFromAPI;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Office.Tools.Ribbon;
using System.Configuration;
using MessageBox = System.Windows.Forms.MessageBox;
using CustomTaskPane = Microsoft.Office.Tools.CustomTaskPane;

namespace OutlookAddinFromAPI
{
    [ComVisible(true)]
    public partial class Ribbon : IRibbonExtensibility
    {
        #region private data

        /// <summary>
        /// Reassigned by every onLoad call. Invalidate and InvalidateControl on it make Office call
        /// the ribbon's callbacks again, which refreshes buttons and labels.
        /// </summary>
        IRibbonUI ribbon;

        /// <summary>
        /// Its non-null value is the guard that keeps Ribbon_Load from hooking the events more than
        /// once.
        /// </summary>
        ApplicationEvents_11_ItemSendEventHandler ItemSendHandler;
        /// <summary>
        /// For each inline-response mail, the explorer and the exact delegate attached to its
        /// InlineResponseClose. RemoveContext uses this pair to unsubscribe that delegate from that
        /// explorer.
        /// </summary>
        Dictionary<MailItem, KeyValuePair<Explorer, ExplorerEvents_10_InlineResponseCloseEventHandler>> ExplorerCloseHandlers;

        /// <summary>
        /// Holds the explorer hooked in Ribbon_Load; only the explorer active at load time is ever
        /// added.
        /// </summary>
        List<Explorer> Explorers;
        /// <summary>
        /// The Inspectors collection whose NewInspector event is hooked, kept referenced for the
        /// ribbon's lifetime.
        /// </summary>
        Inspectors AppInspectors;

        Dictionary<String, TransferReader> OpenedTransfers = new Dictionary<String, TransferReader>();

        /// <summary>
        /// One context per draft, keyed by the mail object that the event handlers capture. The key
        /// is typed Object because RemoveContext and CheckContext receive the item untyped.
        /// </summary>
        Dictionary<Object, BlueFilesContext> Contextes;
        #endregion

        /// <summary>
        /// Mails for which RemoveContext only removes the mail from this list and keeps its
        /// Contextes entry; a later RemoveContext call for the same mail then removes the entry.
        /// </summary>
        List<MailItem> IsolatedItems;

        /// <summary>
        /// Pane maps keyed by context. Because the context is the key, a context has at most one
        /// pane of each kind at a time.
        /// </summary>
        Dictionary<BlueFilesContext, CustomTaskPane> NextcloudBrowserPanes = new Dictionary<BlueFilesContext, CustomTaskPane>();
        Dictionary<BlueFilesContext, CustomTaskPane> SpecialAttachmentPanes = new Dictionary<BlueFilesContext, CustomTaskPane>();
        Dictionary<BlueFilesContext, CustomTaskPane> ExcludeDomainPanes = new Dictionary<BlueFilesContext, CustomTaskPane>();
        Dictionary<BlueFilesContext, CustomTaskPane> ReplyPanes = new Dictionary<BlueFilesContext, CustomTaskPane>();
        Dictionary<BlueFilesContext, CustomTaskPane> TransferLinkPanes = new Dictionary<BlueFilesContext, CustomTaskPane>();

        #region Init Functions

        public Ribbon()
        {
            IsolatedItems = new List<MailItem>();
            Contextes = new Dictionary<Object, BlueFilesContext>();
            Explorers = new List<Explorer>();
            ExplorerCloseHandlers = new Dictionary<MailItem, KeyValuePair<Explorer, ExplorerEvents_10_InlineResponseCloseEventHandler>>();
        }

        /// <summary>
        /// onLoad callback of the ribbon XMLs: keeps the ribbon and hooks the Outlook events.
        /// </summary>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            // Stored before the guard, so the ribbon loaded last is the one every later Invalidate
            // call refreshes.
            this.ribbon = ribbonUI;
            // Each of the three ribbon XMLs calls onLoad; the events are hooked once.
            if (ItemSendHandler != null)
                return;
            // The lambda reads the field each time it runs, so session-state changes refresh
            // whichever ribbon was stored most recently.
            BlueFilesContext.SessionStateUpdate = () => ribbon.Invalidate();

            ItemSendHandler = new ApplicationEvents_11_ItemSendEventHandler(ItemSend);
            // ItemSend runs for every outgoing item; an item without a context passes through
            // untouched.
            ThisAddIn.OutlookApplication.ItemSend += ItemSendHandler;

            AppInspectors = ThisAddIn.OutlookApplication.Inspectors;
            AppInspectors.NewInspector += Inspectors_NewInspector;

            // ActiveExplorer can return null when Outlook has no main window. In that case no
            // selection or inline-response events are hooked.
            Explorer explorer = ThisAddIn.OutlookApplication.ActiveExplorer();
            if (explorer != null)
            {
                Explorers.Add(explorer);
                explorer.SelectionChange += MailSelectionChanged;
                // The lambda captures the explorer so the handler knows which window raised the
                // event. A non-mail item becomes null and is ignored.
                explorer.InlineResponse += (object Item) => Explorer_InlineResponse(explorer, Item as MailItem);
            }
        }

        /// <summary>
        /// A draft opened in its own window gets a context; a popped-out inline response keeps
        /// the context it had.
        /// </summary>
        private void Inspectors_NewInspector(Inspector inspector)
        {
            // Runs before the mail checks, so it applies to every inspector, including read
            // windows and non-mail items.
            IsolateInspectorItem(inspector);
            MailItem mail = inspector.CurrentItem as MailItem;
            // Sent mails and items that are not mail get no hooks and no context.
            if (mail == null || mail.Sent)
                return;
            HookMailItem(mail);
            // CopyMail false marks a draft in its own window. CheckContext keeps an existing
            // entry, which is how a popped-out inline response keeps its context.
            CheckContext(mail, false);
            ((InspectorEvents_10_Event)inspector).Close += () =>
            {
                // On window close, the reply and transfer registrations for this mail are dropped
                // before the context and its panes are removed.
                BlueFilesContext.UnregisterReply(mail);
                BlueFilesContext.UnregisterTransfer(mail);
                RemoveContext(mail, null, GetBlueFilesContext(mail));
            };
        }

        private void Explorer_InlineResponse(Explorer explorer, MailItem mail)
        {
            if (mail == null)
                return;
            HookMailItem(mail);
            CheckContext(mail, true);
            // The handler captures this mail, so closing the inline response removes only this
            // mail's context.
            ExplorerEvents_10_InlineResponseCloseEventHandler handler = () => RemoveContext(mail, explorer, GetBlueFilesContext(mail));
            ((ExplorerEvents_10_Event)explorer).InlineResponseClose += handler;
            // The indexer replaces any earlier entry stored for the same mail.
            ExplorerCloseHandlers[mail] = new KeyValuePair<Explorer, ExplorerEvents_10_InlineResponseCloseEventHandler>(explorer, handler);
        }

        /// <summary>
        /// Each handler looks up the context at event time, so it follows whatever context is
        /// currently stored for the mail, and gets null once that context has been removed.
        /// </summary>
        private void HookMailItem(MailItem mail)
        {
            mail.PropertyChange += (string Name) => MailItem_PropertyChange(mail, Name);
            mail.AttachmentAdd += (Attachment attachment) => AttachmentListChanged(mail, attachment, true, GetBlueFilesContext(mail));
            mail.AttachmentRemove += (Attachment attachment) => AttachmentListChanged(mail, attachment, false, GetBlueFilesContext(mail));
        }
        #endregion

        #region MyEvents
        /// <summary>
        /// Outlook passes only the property name; Item is the mail captured in HookMailItem.
        /// </summary>
        void MailItem_PropertyChange(object Item, string Name)
        {
            // Tracks the user's delivery-report toggle as the context default, which ItemSend
            // restores when the mail is sent unsecured.
            if (Name == "OriginatorDeliveryReportRequested")
            {
                if (Contextes.ContainsKey(Item))
                {
                    BlueFilesContext Context = Contextes[Item];
                    if (Item is MailItem)
                    {
                        Context.DefaultAck = (Item as MailItem).OriginatorDeliveryReportRequested;
                        return;
                    }
                }
            }
            else if (Name == "To" || Name == "CC" || Name == "BCC")
            {
                if (Contextes.ContainsKey(Item))
                {
                    BlueFilesContext Context = Contextes[Item];
                    // While secure sending was not switched on by hand, the auto mode decides.
                    // Mode 2 activates on any recipient change; mode 1 activates only once the
                    // context holds attachments; a server value of 0 defers to the local
                    // autoSetBlueFiles setting. For example, with server 0, setting 1 and no
                    // attachments, editing To does nothing; after a file is attached, the next To
                    // edit activates secure sending.
                    if (Context.ManualSecuredSending == false)
                    {
                        if (Context.AutoSetLorvoNoFromServer == 2 || (Context.AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("autoSetBlueFiles") == 2))
                        {
                            bool unselectable = false;
                            Context.ActivateAutoSecuredSending(Item as MailItem, ref unselectable);
                            DisplayExcludeDomainsAlert(unselectable, Context, Item as MailItem);
                        }

                        if (Context.AutoSetLorvoNoFromServer == 1 || (Context.AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("autoSetBlueFiles") == 1))
                        {
                            if (Context.Attachments.Count() > 0)
                            {
                                bool unselectable = false;
                                Context.ActivateAutoSecuredSending(Item as MailItem, ref unselectable);
                                DisplayExcludeDomainsAlert(unselectable, Context, Item as MailItem);
                            }
                        }
                    }
                    else if (Context.Working == false)
                    {
                        bool forced = false;
                        bool unselectable = false;
                        Context.CheckExcludedRecipients(Item as MailItem, ref forced, ref unselectable);
                        DisplayExcludeDomainsAlert(unselectable, Context, Item as MailItem);
                    }
                    // Reply contexts, those with a parent content name, also recheck their
                    // recipients on every recipient change.
                    if (Context.ParentContentName != null)
                    {
                        Context.CheckReplyRecipients(Item as MailItem);
                    }
                    return;
                }
            }
            else
            {
                // Any other property change on a tracked mail only refreshes the ribbon.
                if (Contextes.ContainsKey(Item))
                {
                    BlueFilesContext Context = Contextes[Item];
                    ribbon.Invalidate();
                }
            }
        }

        /// <summary>
        /// IsExplorer is only ever set to true, so callers start it at false. For an explorer the
        /// inline draft is returned, which may be null; otherwise the inspector's current item is
        /// returned.
        /// </summary>
        public MailItem GetMailItem(Object Context, ref bool IsExplorer)
        {
            if (Context is Explorer)
            {
                IsExplorer = true;
                return (Context as Explorer).ActiveInlineResponse;
            }
            else
            {
                return (Context as Inspector).CurrentItem;
            }
        }

        /// <summary>
        /// The context kept for the mail, or null. For an inline response the explorer is
        /// remembered in the context.
        /// </summary>
        public BlueFilesContext GetBlueFilesContext(MailItem Item, Object explorer = null)
        {
            BlueFilesContext Context;
            if (Item == null || !Contextes.TryGetValue(Item, out Context))
                return null;
            // The explorer parameter is typed Object because callers pass control.Context. Only an
            // Explorer is recorded, so passing null keeps whatever explorer was remembered before.
            if (explorer is Explorer)
                Context.Explorer = explorer as Explorer;
            return Context;
        }

        /// <summary>
        /// A context is created only the first time an item is seen; later calls just refresh the
        /// ribbon.
        /// </summary>
        public void CheckContext(Object Item, bool CopyMail)
        {
            BlueFilesContext Context = null;
            if (!Contextes.ContainsKey(Item))
            {
                // The new context starts as a duplicate of the main context, whose connection
                // state connectAction toggles, and then gathers its post-authentication settings.
                Context = BlueFilesContext.MainContext.Duplicate(null); 
                Context.GatherPostAuthenticateSettings(null, null, false, false, null);

                // Seeded from the mail so that ItemSend can restore this value on an unsecured
                // send.
                Context.DefaultAck = (Item as MailItem).OriginatorDeliveryReportRequested;

                // Only mode 2 is applied at creation. Mode 1 waits for an attachment, handled in
                // AttachmentListChanged or on a recipient change.
                if (Context.AutoSetLorvoNoFromServer == 2 || (Context.AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("autoSetBlueFiles") == 2))
                {
                    bool unselectable = false;
                    Context.ActivateAutoSecuredSending(Item as MailItem, ref unselectable);
                    DisplayExcludeDomainsAlert(unselectable, Context, Item as MailItem, true);
                }

                // True for inline responses, false for drafts opened in their own window.
                Context.CopyMail = CopyMail;
                Contextes[Item] = Context;
            }
            ribbon.Invalidate();
        }

        public void RemoveContext(Object Item, Explorer explorer, BlueFilesContext Context)
        {

            // Branch order picks the first matching kind, so a context that is both a reply and a
            // transfer is logged as a reply. A context matching none of the branches is not
            // logged.
            if (LorvoNoSettings.GetBoolSetting("activateLog",false))
            {
                if (Context == null)
                    Utils.Log("Close context : null");
                else if (Context.ParentContentName != null)
                    Utils.Log("Close context : Reply (Context : " + Context.CurrentCount + ")");
                else if (Context.ForwardTransferHandle != IntPtr.Zero)
                    Utils.Log("Close context : Transfer (Context : " + Context.CurrentCount + ")");
                else if (Context.IsTranferReader)
                    Utils.Log("Close context : Transfer reader (Context : " + Context.CurrentCount + ")");
                else if (Context.ContextUser != null)
                {
                    if (Context.ContextSharedUser != null)
                        Utils.Log("Close context : " + Context.ContextUser + " " + Context.ContextSharedUser + " (Context : " + Context.CurrentCount + ")");
                    else
                        Utils.Log("Close context : " + Context.ContextUser + " (Context : " + Context.CurrentCount + ")");
                }
            }

            // Does nothing for an item without an entry, so once the entry is gone, repeated close
            // or send calls have no effect.
            if (Contextes.ContainsKey(Item))
            {
                // The context is passed in separately from the lookup and may be null. In that
                // case the entry is still removed but no pane is touched.
                if (Context != null)
                    Context.UnregisterContext();

                if (IsolatedItems.Contains(Item as MailItem))
                {
                    IsolatedItems.Remove(Item as MailItem);
                } 
                else
                    Contextes.Remove(Item);

                // Each pane is hidden and removed from the add-in's panes (those with a hide handler
                // remove themselves) before being dropped from its map. These maps are keyed by
                // context, so a null context leaves them untouched.
                if (Context != null && NextcloudBrowserPanes.ContainsKey(Context))
                {
                    NextcloudBrowserPanes[Context].Visible = false;
                    NextcloudBrowserPanes.Remove(Context);
                }

                if (Context != null && SpecialAttachmentPanes.ContainsKey(Context))
                {
                    SpecialAttachmentPanes[Context].Visible = false;
                    SpecialAttachmentPanes.Remove(Context);
                }

                if (Context != null && ExcludeDomainPanes.ContainsKey(Context))
                {
                    ExcludeDomainPanes[Context].Visible = false;
                    ThisAddIn.singleton.CustomTaskPanes.Remove(ExcludeDomainPanes[Context]);
                    ExcludeDomainPanes.Remove(Context);
                }

                if (Context != null && ReplyPanes.ContainsKey(Context))
                {
                    ReplyPanes[Context].Visible = false;
                    ThisAddIn.singleton.CustomTaskPanes.Remove(ReplyPanes[Context]);
                    ReplyPanes.Remove(Context);
                }

                if (Context != null && TransferLinkPanes.ContainsKey(Context))
                {
                    TransferLinkPanes[Context].Visible = false;
                    TransferLinkPanes.Remove(Context);
                }
             
                // Only inline responses have an entry here; mails from inspector windows skip this
                // step.
                if (ExplorerCloseHandlers.ContainsKey(Item as MailItem))
                {
                    var pair = ExplorerCloseHandlers[Item as MailItem];

                    ((ExplorerEvents_10_Event)pair.Key).InlineResponseClose -= pair.Value;
                    ExplorerCloseHandlers.Remove(Item as MailItem);
                }
            }
        }

        #endregion

        #region IRibbonExtensibility members

        /// <summary>
        /// Outlook asks for the XML once per ribbon type. The read window, main explorer and
        /// compose window each map to their own resource, and any other ribbon type gets no custom
        /// UI because null is returned.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            switch (ribbonID)
            {
                case "Microsoft.Outlook.Mail.Read":                    
                    return GetResourceText("OutlookAddinFromAPI.Ribbon3.xml");
                case "Microsoft.Outlook.Explorer":
                    return GetResourceText("OutlookAddinFromAPI.Ribbon2.xml");
                case "Microsoft.Outlook.Mail.Compose":
                    return GetResourceText("OutlookAddinFromAPI.Ribbon.xml");
                default:
                    return null;
            }
        }
        /// <summary>
        /// Runs for both attachment add and attachment remove on a tracked mail.
        /// </summary>
        internal void AttachmentListChanged(object Item, Attachment attachment, bool add, BlueFilesContext context)
        {
            if (add)
            {
                // The context's Attachments list filters out add events raised again for the same
                // attachment. Embedded OLE attachments are skipped and never tracked.
                if (!context.Attachments.Contains(attachment))
                {
                    if (attachment.Type == OlAttachmentType.olOLE) return;
                    // Each added mail attachment also becomes a special-attachment entry with the
                    // source SRC_MAIL.
                    AddSpecialAttachment(Item as MailItem, context, FileEntry.FileSource.SRC_MAIL, attachment.FileName, false, attachment.Size, attachment);
                    context.Attachments.Add(attachment);
                }
            }
            else
            {
                // On removal, the matching special entry is dropped from both the context and its
                // open pane. The Attachments entry is removed whether or not a match was found.
                var l = context.SpecialAttachments.Where(fe => fe.attachment == attachment);
                if (l.Count() > 0)
                {
                    var fe = l.First();
                    context.SpecialAttachments.Remove(fe);
                    if (SpecialAttachmentPanes.ContainsKey(context))
                    {
                        (SpecialAttachmentPanes[context].Control as BlueFilesAttachment).RemoveAttachment(fe);
                    }
                }
                context.Attachments.Remove(attachment);
            }

            // In mode 1, secure sending follows the mail's actual attachment count. Adding any
            // attachment activates it; removing the last one (count 0) turns auto secure sending
            // off. The ribbon is refreshed in both cases.
            if (context.ManualSecuredSending == false)
            {
                if (context.AutoSetLorvoNoFromServer == 1 || (context.AutoSetLorvoNoFromServer == 0 && LorvoNoSettings.GetIntSetting("autoSetBlueFiles") == 1))
                {
                    if ((Item as MailItem).Attachments.Count > 0)
                    {
                        bool unselectable = false;
                        context.ActivateAutoSecuredSending(Item as MailItem, ref unselectable);
                        DisplayExcludeDomainsAlert(unselectable, context, Item as MailItem, true);
                    }
                    else
                    {
                        context.AutoSecuredSending = false;
                    }
                    ribbon.Invalidate();
                }
            }
        }
        /// <summary>
        /// When the selection changes in the active explorer, its transfer-link, browser and
        /// attachment panes are removed from both the add-in's panes and the maps. Panes belonging
        /// to inspector windows are left alone.
        /// </summary>
        public void MailSelectionChanged()
        {
            var Explorer = ThisAddIn.OutlookApplication.ActiveExplorer();
            if (Explorer != null)
            {
                // ToList takes a copy, so entries can be removed while looping.
                foreach(var pane in TransferLinkPanes.ToList())
                {
                    if (pane.Key.Explorer == Explorer)
                    {
                        TransferLinkPanes.Remove(pane.Key);
                        ThisAddIn.singleton.CustomTaskPanes.Remove(pane.Value);
                    }
                }
                foreach (var pane in NextcloudBrowserPanes.ToList())
                {
                    if (pane.Key.Explorer == Explorer)
                    {
                        NextcloudBrowserPanes.Remove(pane.Key);
                        ThisAddIn.singleton.CustomTaskPanes.Remove(pane.Value);
                    }
                }
                foreach (var pane in SpecialAttachmentPanes.ToList())
                {
                    if (pane.Key.Explorer == Explorer)
                    {
                        SpecialAttachmentPanes.Remove(pane.Key);
                        ThisAddIn.singleton.CustomTaskPanes.Remove(pane.Value);
                    }
                }
            }

            // Only the LorvoNoOpen control is refreshed.
            ribbon.InvalidateControl("LorvoNoOpen");
        }

        public void ItemSend(object Item, ref bool Cancel)
        {
            MailItem M = Item as MailItem;
            // Mails with no context are sent unchanged and nothing is removed.
            var Context = GetBlueFilesContext(M);
            if (Context == null)
                return;

            try
            {
                bool forced = false, unselectable = false;
                // With ForceExcludedDomains set, or no excluded domains, the recipient check is
                // skipped and the secure path is always taken.
                if (Context.ForceExcludedDomains || Context.ExcludedDomains == null || Context.ExcludedDomains.Length == 0)
                    forced = true;
                else
                    Context.CheckExcludedRecipients(M,ref forced, ref unselectable);

                if (forced)
                {
                    // When the context's send reports true, the mail is deleted and the explorer
                    // selection is cleared on a worker task that is waited on. A failing delete is
                    // ignored.
                    if (Context.ItemSend(Item, ref Cancel, ribbon))
                    {
                        Task.Run(() => 
                        {
                            try
                            {
                                M.Delete();
                            }
                            catch (System.Exception)
                            {
                            }
                            ThisAddIn.OutlookApplication.ActiveExplorer().ClearSelection();

                        }).Wait();
                        
                    }
                }
                else 
                {
                    // Unsecured path: restores the delivery-report flag the user had chosen and
                    // lets the send go ahead.
                    M.OriginatorDeliveryReportRequested = Context.DefaultAck;
                    Cancel = false;
                }

                // The context is dropped only when the send proceeds; a cancelled send keeps the
                // context and panes for the still-open draft.
                if (Cancel == false)
                    RemoveContext(Item, null, Context);
            }
            catch (System.Exception exc)
            {
                // The error is shown. When logging is on, its message and stack trace are written
                // to a file in logPath named by the time to the second; a second error in the same
                // second is appended to that file.
                MessageBox.Show(exc.Message);
                if (LorvoNoSettings.GetBoolSetting("activateLog", false))
                {
                    var LogDir = LorvoNoSettings.GetStringSetting("logPath");
                    if (Directory.Exists(LogDir) == false)
                        MessageBox.Show(Resources.DirLogNotExists);
                    else if ((File.GetAttributes(LogDir) & FileAttributes.Directory) != FileAttributes.Directory)
                        MessageBox.Show(Resources.DirLogIsNotDir);
                    else
                    {
                        String file = Path.Combine(LogDir, "BlueFiles_Outlook_Err_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".log");
                        if (!File.Exists(file))
                        {
                            using (StreamWriter sw = File.CreateText(file))
                            {
                                sw.WriteLine(exc.Message);
                                sw.WriteLine(exc.StackTrace);
                            }
                        }
                        else
                        {
                            using (StreamWriter sw = File.AppendText(file))
                            {
                                sw.WriteLine(exc.Message);
                                sw.WriteLine(exc.StackTrace);
                            }
                        }
                    }
                }

                // Any exception cancels the send.
                Cancel = true;
            }
        }


        public void connectAction(IRibbonControl control)
        {
            var x = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;

            // Toggles the main context between connected and disconnected, then refreshes the
            // ribbon so its controls reflect the new state.
            if (BlueFilesContext.MainContext.Authenticated)
                BlueFilesContext.MainContext.Disconnect();
            else
                BlueFilesContext.MainContext.Authenticate();
            ribbon.Invalidate();
        }

        /// <summary>
        /// Each chosen file is added as a local-file special attachment with its byte length. Any
        /// exception, including one from a missing draft or context, is swallowed.
        /// </summary>
        public void AddBigFile(IRibbonControl control)
        {
            try {
                bool isExplorer = false;
                MailItem M = GetMailItem(control.Context, ref isExplorer);
                // Passing control.Context for an inline draft records the explorer in the context,
                // which CreateAttachmentPane uses to choose an explorer-level pane.
                BlueFilesContext Context = GetBlueFilesContext(M, isExplorer ? control.Context : null);

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (var f in dlg.FileNames)
                    {
                        FileInfo fi = new FileInfo(f);
                        AddSpecialAttachment(M, Context, FileEntry.FileSource.SRC_LOCAL_FILE, f, false, fi.Length);
                    }
                }
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// The chosen folder is added as a directory entry with size 0. As in AddBigFile,
        /// exceptions are swallowed.
        /// </summary>
        public void AddDirectory(IRibbonControl control)
        {
            try {  
                bool isExplorer = false;
                MailItem M = GetMailItem(control.Context, ref isExplorer);
                BlueFilesContext Context = GetBlueFilesContext(M, isExplorer ? control.Context : null);

                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && folderBrowserDialog1.SelectedPath != null)
                    AddSpecialAttachment(M, Context, FileEntry.FileSource.SRC_LOCAL_FILE, folderBrowserDialog1.SelectedPath, true, 0);
            }
            catch (System.Exception)
            {
            }

        }

        #endregion

        #region UI

        #region menu bar

        /// <summary>
        /// Builds the attachment pane for one context, wires it to the context, and replays the
        /// context's existing special attachments into it.
        /// </summary>
        void CreateAttachmentPane(MailItem Item, BlueFilesContext CurrentContext)
        {
            var insp = Item.GetInspector;

            CustomTaskPane attachmentPane = null;
            BlueFilesAttachment bfAttach = new BlueFilesAttachment(CurrentContext);
            // An inline draft gets a pane without a window argument, which attaches it to the
            // active window; an inspector draft gets a pane on its own inspector.
            if (CurrentContext.Explorer != null)
                attachmentPane = ThisAddIn.singleton.CustomTaskPanes.Add(bfAttach, Resources.BlueFilesAttachments);
            else
                attachmentPane = ThisAddIn.singleton.CustomTaskPanes.Add(bfAttach, Resources.BlueFilesAttachments, insp);

            attachmentPane.Width = 192;
            // The pane is docked at the top, and the restriction stops the user from moving it.
            attachmentPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
            attachmentPane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
            attachmentPane.Visible = true;

            // When the control reports a change, the attachments button is refreshed. The pane is
            // removed once no special attachments from any source other than the mail remain.
            bfAttach.UpdateBlueFilesAttachments += new System.Action(() =>
            {
                ribbon.InvalidateControl("BlueFilesAttachments");

                // close attachment pane when no bluefiles attachments
                if (CurrentContext.SpecialAttachments.Where(fe => fe.source != FileEntry.FileSource.SRC_MAIL).Count() == 0)
                    if (SpecialAttachmentPanes.ContainsKey(CurrentContext))
                {
                    ThisAddIn.singleton.CustomTaskPanes.Remove(attachmentPane);
                    SpecialAttachmentPanes.Remove(CurrentContext);
                }
            });
            
            // Hiding the pane drops its map entry and removes it from the add-in's panes (its
            // control, disposed, leaves the context's additions), so the next request builds a new pane.
            attachmentPane.VisibleChanged += (s, e) =>
            {
                if (attachmentPane.Visible == false)
                {
                    if (SpecialAttachmentPanes.ContainsKey(CurrentContext))
                    {
                        SpecialAttachmentPanes.Remove(CurrentContext);
                    }
                    ThisAddIn.singleton.CustomTaskPanes.Remove(attachmentPane);
                }
            };

            // The control receives every special attachment added to the context from now on; the
            // ones already present are replayed below.
            CurrentContext.SpecialAttachmentAdd += bfAttach.AddAttachment;

            // Dictionary.Add throws if the context already has an attachment pane, so none may be
            // open when this runs.
            SpecialAttachmentPanes.Add(CurrentContext, attachmentPane);

            foreach (var att in CurrentContext.SpecialAttachments)
                bfAttach.AddAttachment(att);
        }

        #endregion

        #endregion
    }
}
