/*
 * Ribbon callbacks that open, track and close the add-in's task panes and transfer reader windows
 * for the current mail item. Panes are kept in maps keyed by BlueFilesContext, and readers in a
 * map keyed by access token. Each opener checks its map first, so a context gets at most one pane
 * of each kind, and close or hide handlers remove the entry so a later click builds a new one.
 * After state changes the ribbon is invalidated so its buttons reflect the context's flags.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json.Linq;
using OutlookAddinFromAPI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Windows.Markup;
using WinFormAnimation;

namespace OutlookAddinFromAPI
{   
    public partial class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Opens the special attachment pane for the selected or open item, resolving its context
        /// first.
        /// </summary>
        public void openBFAttachments(IRibbonControl control)
        {
            bool isExplorer = false;
            MailItem CurrentMailItem = GetMailItem(control.Context, ref isExplorer);
            // The control context is passed only from an explorer, so explorer and inspector
            // windows for the same item can resolve to different contexts.
            BlueFilesContext CurrentContext = GetBlueFilesContext(CurrentMailItem, isExplorer ? control.Context : null);

            // One attachment pane per context, so a repeated click on the button does nothing.
            if (SpecialAttachmentPanes.ContainsKey(CurrentContext))
            {
                return;
            }

            CreateAttachmentPane(CurrentMailItem, CurrentContext);
        }

        public void openNextcloud(IRibbonControl control)
        {
            bool isExplorer = false;
            MailItem Item = GetMailItem(control.Context, ref isExplorer);
            // The whole pane setup below depends on this inspector, so when it is null no pane is
            // created.
            Inspector i = Item.GetInspector;            

            BlueFilesContext CurrentContext = GetBlueFilesContext(Item, isExplorer ? control.Context: null);

            if (NextcloudBrowserPanes.ContainsKey(CurrentContext))
            {
                return;
            }

            if (i != null)
            {
                NextcloudBrowser nb = new NextcloudBrowser(CurrentContext);
                CustomTaskPane nextcloudPane;
                // Explorer contexts add the pane without a window argument, while inspector
                // contexts bind it to the item's inspector window.
                if (CurrentContext.Explorer != null)
                {
                    nextcloudPane = ThisAddIn.singleton.CustomTaskPanes.Add(nb, "BlueFiles");
                }
                else
                {
                    nextcloudPane = ThisAddIn.singleton.CustomTaskPanes.Add(nb, "BlueFiles", i);
                }
                NextcloudBrowserPanes.Add(CurrentContext, nextcloudPane);

                // Hiding the pane from its close button drops the map entry and removes the pane
                // from the CustomTaskPanes collection, so the next click for this context builds a
                // new pane.
                nextcloudPane.VisibleChanged += (s, e) =>
                {
                    if (!nextcloudPane.Visible && NextcloudBrowserPanes.ContainsKey(CurrentContext))
                    {
                        NextcloudBrowserPanes.Remove(CurrentContext);
                        ThisAddIn.singleton.CustomTaskPanes.Remove(nextcloudPane);
                    }
                };

                // Unlike the VisibleChanged handler, this removes the pane from the collection
                // even when its map entry is already gone.
                nb.CloseBrowser += () =>
                {
                    if (NextcloudBrowserPanes.ContainsKey(CurrentContext))
                    {
                        NextcloudBrowserPanes.Remove(CurrentContext);
                    }
                    ThisAddIn.singleton.CustomTaskPanes.Remove(nextcloudPane);
                };
                // Each file entry chosen in the browser becomes one special attachment on the
                // item, added in list order.
                nb.AddNextcloudEntries += (List<FileEntry> entries) =>
                {
                    foreach (FileEntry e in entries) 
                    {
                        AddSpecialAttachment(Item, CurrentContext, e.source, e.fullpath, e.isdir, e.size, e.attachment);
                    }
                };
                // Visible is set last, after the handlers are attached; the VisibleChanged handler
                // only acts when the pane becomes hidden, so showing it keeps the map entry.
                nextcloudPane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                nextcloudPane.Width = 640;
                nextcloudPane.Visible = true;
            }
        }

        /// <summary>
        /// Shows or removes the excluded-domains banner for a context; InhibitRefresh lets a caller
        /// that invalidates the ribbon itself skip the refresh here.
        /// </summary>
        internal void DisplayExcludeDomainsAlert(bool display, BlueFilesContext Context, MailItem mailItem, bool InhibitRefresh = false)
        {
            bool doInvalidate = false;
            if (display)
            {
                // The server setting 1 forces the banner and 0 leaves it to the user's bool
                // setting; any other value, such as 2, shows nothing. An existing banner for the
                // context is never duplicated.
                if (((LorvoNoSettings.GetIntSetting("displayForceBlueFilesBannerServer") == 1) ||
                    ((LorvoNoSettings.GetIntSetting("displayForceBlueFilesBannerServer") == 0) &&
                    LorvoNoSettings.GetBoolSetting("displayForceBlueFilesBanner")))
                        && (!ExcludeDomainPanes.ContainsKey(Context)))
                {
                    ExcludedDomainsAlertPane edap = new ExcludedDomainsAlertPane(mailItem, Context);

                    edap.SetForceBlueFilesForAll += () =>
                    {
                        ribbon.Invalidate();
                    };

                    CustomTaskPane pane;
                    if (Context.Explorer != null)
                    {
                        pane = ThisAddIn.singleton.CustomTaskPanes.Add(edap, "BlueFiles");
                    }
                    else
                    {
                        pane = ThisAddIn.singleton.CustomTaskPanes.Add(edap, "BlueFiles", mailItem.GetInspector);
                    }

                    // The banner is docked at the top, 96 pixels high, and its dock position is
                    // locked.
                    pane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                    pane.Height = 96;
                    pane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                    pane.Visible = true;

                    ExcludeDomainPanes.Add(Context, pane);
                    doInvalidate = true;
                }
            } 
            else
            {
                // Hiding removes the pane from both the collection and the map; when no banner
                // exists nothing changes and no refresh happens.
                if (ExcludeDomainPanes.ContainsKey(Context))
                {
                    ThisAddIn.singleton.CustomTaskPanes.Remove(ExcludeDomainPanes[Context]);
                    ExcludeDomainPanes.Remove(Context);
                    doInvalidate = true;
                }
            }
            // The ribbon is refreshed only when a banner was actually added or removed.
            if (doInvalidate && !InhibitRefresh)
            {
                ribbon.Invalidate();
            }
        }

        /// <summary>
        /// With exactly one item selected in an explorer, that item is used; otherwise GetMailItem
        /// resolves it. A selection that is not a mail item gives null and is ignored.
        /// </summary>
        public void OpenBlueFiles(IRibbonControl control)
        {
            Explorer e = control.Context as Explorer;
            MailItem item;
            if (e != null && e.Selection != null && e.Selection.Count == 1)
            {
                item = e.Selection[1] as MailItem;
            }
            else
            {
                bool isExplorer = false;
                item = GetMailItem(control.Context, ref isExplorer);
            }
            if (item != null && item.HTMLBody!=null && item.HTMLBody.Length > 0)
            {
                HtmlAgilityPack.HtmlDocument hd = new HtmlAgilityPack.HtmlDocument();
                hd.LoadHtml(item.HTMLBody);
                // Only the first bluefiles element anywhere in the HTML body is read.
                HtmlAgilityPack.HtmlNode bluefiles = hd.DocumentNode.SelectSingleNode("//bluefiles");
                // A body without a transfer tag, or a transfer from a server other than the
                // configured one, is ignored.
                if (bluefiles == null || bluefiles.GetAttributeValue("server", "") != LorvoNoSettings.GetStringSetting("server"))
                {
                    return;
                }
                string accessToken = bluefiles.GetAttributeValue("token", "");
                string targetUser = bluefiles.GetAttributeValue("user", "");
                // The token keys OpenedTransfers, so a second click for the same transfer brings
                // the existing reader to the front instead of opening another.
                if (OpenedTransfers.ContainsKey(accessToken))
                {
                    OpenedTransfers[accessToken].Activate();
                }
                else
                {
                    OpenTransferReader(accessToken, targetUser);
                }
            }
        }

        private void OpenTransferReader(string accessToken, string targetUser = null)
        {
            TransferReader tsfr = new TransferReader(accessToken, this, targetUser);

            BlueFilesContext.RegisterReader(tsfr);

            // The reader takes 75% of the screen, capped at 1536 by 1152; a 1920x1080 screen gives
            // 1440x810, a 2560x1440 screen gives 1536x1080. Any failure while sizing leaves the
            // default size.
            try
            {
                Rectangle rc = Screen.FromControl(tsfr).Bounds;
                tsfr.Size = new Size(Math.Min(rc.Width * 75/100, 1536), Math.Min(1152, rc.Height * 75/100));
            }
            catch(Exception)
            { }

            // The entry is removed again when the form closes, so the next open for this token
            // creates a new reader.
            OpenedTransfers.Add(accessToken, tsfr);

            tsfr.OpenAttachmentPanel += delegate (BlueFilesContext ctx, MailItem fwdMail)
            {
                CreateAttachmentPane(fwdMail, ctx);
            };

            tsfr.OpenReplyPanel += OpenReplyPane;
            tsfr.CheckReplyRecipients += CheckReplyRecipients;

            tsfr.FormClosing += (s, e) =>
            {
                OpenedTransfers.Remove(accessToken);
            };

            ParentWndWrapper.CenterForm(tsfr);
        }

        /// <summary>
        /// A failed check with no reply pane opens one on the item's inspector; a passed check with
        /// a pane removes that pane and returns.
        /// </summary>
        internal void CheckReplyRecipients(BlueFilesContext ctx, MailItem item, bool checkOK)
        {
            if (!checkOK && (!ReplyPanes.ContainsKey(ctx)))
            {
                OpenReplyPane(ctx, item.GetInspector);
            }
            else if (checkOK && (ReplyPanes.ContainsKey(ctx)))
            {
                (ReplyPanes[ctx].Control as BlueFilesReplyPanel).RemovePanel();
                return;
            }
            // Reached after a failed check, when the pane now exists and gets the warning, or
            // after a passed check with no pane, when nothing happens.
            if (ReplyPanes.ContainsKey(ctx))
            {
                (ReplyPanes[ctx].Control as BlueFilesReplyPanel).WarnMandatoryRecipients(checkOK);
            }
        }

        /// <summary>
        /// Creates the reply pane on the given inspector and registers it under the context in
        /// ReplyPanes.
        /// </summary>
        internal void OpenReplyPane(BlueFilesContext ctx, Microsoft.Office.Interop.Outlook.Inspector inspector)
        {
            BlueFilesReplyPanel bfrp = new BlueFilesReplyPanel(ctx);            
            CustomTaskPane replyPane = ThisAddIn.singleton.CustomTaskPanes.Add(bfrp, "BlueFiles", inspector);

            ReplyPanes.Add(ctx, replyPane);

            bfrp.BackColor = Color.White;

            replyPane.Width = bfrp.PreferredSize.Height + 40;
            replyPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
            replyPane.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoVertical;
            replyPane.Visible = true;
            // Hides the pane and drops it from the collection and the map when an entry exists,
            // then refreshes the ribbon in every case.
            bfrp.RemovePanel += () =>
            {
                if (ReplyPanes.ContainsKey(ctx))
                {
                    ReplyPanes[ctx].Visible = false;
                    ThisAddIn.singleton.CustomTaskPanes.Remove(replyPane);
                    ReplyPanes.Remove(ctx);
                }
                ribbon.Invalidate();
            };
            // The pane only grows: at height 80, a request of 60 is ignored and a request of 120
            // sets 120.
            bfrp.UpdateHeight += (int h) =>
            {
                if (h > replyPane.Height)
                {
                    replyPane.Height = h;
                }
            };
        }

        /// <summary>
        /// Toggles secured sending for the current item's context. If it was on automatically, a
        /// click turns it off; otherwise the manual flag flips. Either way the automatic flag is
        /// cleared and the context is marked as manually set.
        /// </summary>
        public void SecureSending(IRibbonControl control, bool isPressed)
        {
            bool isExplorer = false;
            MailItem curMail = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext CurrentContext = GetBlueFilesContext(curMail, isExplorer ? control.Context : null);
            if (CurrentContext == null)
                return;

            if (CurrentContext.AutoSecuredSending)
            {
                CurrentContext.ManualSecuredSending = false;
            }
            else
            {
                CurrentContext.ManualSecuredSending = !CurrentContext.ManualSecuredSending;
            }
            CurrentContext.AutoSecuredSending = false;
            CurrentContext.ManuallySet = true;
            // AutoSecuredSending is already false here, so only the manual flag decides. When
            // secured sending is on and SetContentAckAuto is nonzero, a delivery report is
            // requested while DefaultAck keeps the value it had before the assignment.
            if ((CurrentContext.AutoSecuredSending || CurrentContext.ManualSecuredSending) && (CurrentContext.SetContentAckAuto != 0))
            {
                bool previousDefault = CurrentContext.DefaultAck;
                curMail.OriginatorDeliveryReportRequested = true;
                CurrentContext.DefaultAck = previousDefault;
            }
            else if (!(CurrentContext.AutoSecuredSending || CurrentContext.ManualSecuredSending))
            {
                // Turning secured sending off puts the delivery report flag back to the context's
                // DefaultAck.
                curMail.OriginatorDeliveryReportRequested = CurrentContext.DefaultAck;
            }
            // The banner appears only when manual secured sending is on, exclusions exist and
            // every recipient falls in them; otherwise it is removed. The refresh is inhibited
            // because the ribbon is invalidated at the end.
            if (CurrentContext.ExcludedDomains != null && CurrentContext.ExcludedDomains.Length > 0 && CurrentContext.ManualSecuredSending)
            {
                bool displayForce = false, allrecipientsInExclusions = false;
                CurrentContext.CheckExcludedRecipients(curMail, ref displayForce, ref allrecipientsInExclusions);
                DisplayExcludeDomainsAlert(allrecipientsInExclusions, CurrentContext, curMail, true);
            }
            else
            {
                DisplayExcludeDomainsAlert(false, CurrentContext, curMail, true);
            }
            // For contexts with a parent content name, the reply pane's visibility follows the
            // secured sending state.
            if ((CurrentContext.ParentContentName != null) && ReplyPanes.ContainsKey(CurrentContext))
            {
                ReplyPanes[CurrentContext].Visible = CurrentContext.AutoSecuredSending || CurrentContext.ManualSecuredSending;
            }
            ribbon.Invalidate();
        }  
    }
}
