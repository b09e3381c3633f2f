/*
 * Supplies the Outlook ribbon's transfer-link side pane and the callbacks that give ribbon
 * controls their labels and icons. OpenTransferLink resolves the mail item and its
 * BlueFilesContext. It opens one CustomTaskPane per context, recorded in TransferLinkPanes, and
 * the pane's InsertLink event pastes HTML into the message's Word editor. Closing or hiding the
 * pane releases the pane's context, unregisters it and removes it from the add-in's pane
 * collection, so the link can be opened again later. LocalizedLabel and GetImage map control ids
 * to resource strings and bitmaps, and some results depend on the authentication state of the
 * context returned by GetContextFromControl. GetResourceText reads an embedded text resource by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Utils = OutlookAddinFromAPI.Utils;
using System.Security;
using System.IO;


namespace OutlookAddinFromAPI
{
    public partial class Ribbon : Microsoft.Office.Core.IRibbonExtensibility
    {
        /// <summary>
        /// Ribbon click handler that shows the transfer-link pane for the item the control belongs
        /// to, unless a pane is already registered for that item's context.
        /// </summary>
        public void OpenTransferLink(Office.IRibbonControl control)
        {
            bool isExplorer = false;

            // GetMailItem reports through the ref flag whether the control sits in an explorer;
            // only then is control.Context passed on to GetBlueFilesContext, otherwise null is
            // passed.
            Outlook.MailItem Item = GetMailItem(control.Context, ref isExplorer);
            var inspector = Item.GetInspector;

            BlueFilesContext CurrentContext = GetBlueFilesContext(Item, isExplorer ? control.Context : null);

            // TransferLinkPanes is keyed by context, so a second click while the pane is open does
            // nothing; both close paths below remove the key, which allows the pane to be opened
            // again.
            if (TransferLinkPanes.ContainsKey(CurrentContext))
            {
                // Ouverture déjà demandée
                return;
            }

            // With no inspector there is no Word editor to insert into, so no pane is created and
            // nothing is registered.
            if (inspector != null)
            {
                TransferLinkPane transferLinkCmp = new TransferLinkPane();
                Microsoft.Office.Tools.CustomTaskPane transferLinkPane;

                if (CurrentContext.Explorer != null)
                {
                    // On ne précise pas la fenêtre dans le cas d'un lien sur Outlook et pas sur Word
                    // Pour sélection OK dans le panneau latéral d'Outlook
                    transferLinkPane = ThisAddIn.singleton.CustomTaskPanes.Add(transferLinkCmp, "LorvoNo");
                }
                else
                {
                    // Affichage du panel indépendamment des fenêtres Outlook
                    transferLinkPane = ThisAddIn.singleton.CustomTaskPanes.Add(transferLinkCmp, "LorvoNo", inspector);
                }

                // Registered before any handler can run, so the close and hide handlers always
                // find the entry they remove.
                TransferLinkPanes.Add(CurrentContext, transferLinkPane);

                // Converts the HTML link text into Word content by way of a throwaway mail item.
                // Setting its HTMLBody lets Outlook render the HTML into that item's Word
                // document, and the rendered range's WordOpenXML is then inserted at the user's
                // selection in the real message.
                transferLinkCmp.InsertLink += delegate (string s)
                {
                    var Word =
                    inspector.WordEditor as Microsoft.Office.Interop.Word.Document; // Même chose que currentItem.GetInspector().WordEditor
                    var selection = Word.Application.Selection;
                    // Records where the selection ends before the insertion; the selection is
                    // later collapsed back to this character offset.
                    var currentPosition = selection.Range.End;
                    Outlook.MailItem newMailItem = ThisAddIn.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                    newMailItem.HTMLBody = s;
                    var newWord = newMailItem.GetInspector.WordEditor as Microsoft.Office.Interop.Word.Document;
                    selection.InsertXML(newWord.Range().WordOpenXML);
                    // Collapses the selection to the recorded offset, so the caret lands at a
                    // known place rather than spanning the inserted content.
                    Word.Range(currentPosition, currentPosition).Select();
                    // The temporary item serves only as an HTML-to-Word converter and is deleted
                    // once its content has been copied.
                    newMailItem.Delete();
                };

                // Close requested from inside the pane: the same cleanup as hiding it, in a
                // different order. The ContainsKey guard keeps the removal harmless if the other
                // path has already removed the entry.
                transferLinkCmp.ClosePanel += delegate ()
                {
                    transferLinkCmp?.ReleaseBFContext();

                    ThisAddIn.singleton.CustomTaskPanes.Remove(transferLinkPane);

                    if (TransferLinkPanes.ContainsKey(CurrentContext))
                    {
                        TransferLinkPanes.Remove(CurrentContext);
                    }
                };

                // Hiding the pane (for example with its own close button) releases the context,
                // drops the registration and removes the pane from CustomTaskPanes.
                transferLinkPane.VisibleChanged += new EventHandler(delegate (System.Object s, EventArgs e)
                {
                    // Showing the pane also raises VisibleChanged, including the Visible = true
                    // below; only a transition to hidden triggers cleanup.
                    if (transferLinkPane.Visible == false)
                    {
                        transferLinkCmp?.ReleaseBFContext();

                        if (TransferLinkPanes.ContainsKey(CurrentContext))
                        {
                            TransferLinkPanes.Remove(CurrentContext);
                        }
                        ThisAddIn.singleton.CustomTaskPanes.Remove(transferLinkPane);
                    }
                }
                );

                // The dock position is locked and the width set before the pane is made visible,
                // so it first appears already configured.
                transferLinkPane.DockPositionRestrict = Microsoft.Office.Core.MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                transferLinkPane.Width = 700;
                transferLinkPane.Visible = true;
            }
        }

        /// <summary>
        /// Invalidating the ribbon makes Office call the get-label, get-image and enabled callbacks
        /// again, so state changes such as logging in show up on the controls.
        /// </summary>
        private void RefreshRibbon()
        {
            ribbon.Invalidate();
        }

        /// <summary>
        /// Enabled state comes only from the main context's AllowCommonLink, whatever window the
        /// control is in.
        /// </summary>
        public bool EnabledTransferLink(Office.IRibbonControl control)
        {
            return BlueFilesContext.MainContext.AllowCommonLink;
        }

        /// <summary>
        /// Adds the inspector's mail to IsolatedItems only when the item is a MailItem that already
        /// has an entry in Contextes; other item types and mails without a context are ignored.
        /// </summary>
        private void IsolateInspectorItem(Outlook.Inspector i)
        {
            Outlook.MailItem mail = i.CurrentItem as Outlook.MailItem;

            if (mail != null && Contextes.ContainsKey(mail))
            {
                IsolatedItems.Add(mail);
            }
        }

        private void InvalidateRibbon()
        {
            ribbon.Invalidate();
        }

        /// <summary>
        /// Resolves the context the same way OpenTransferLink does, but falls back to
        /// BlueFilesContext.MainContext when the item has none.
        /// </summary>
        private BlueFilesContext GetContextFromControl(Office.IRibbonControl control)
        {
            bool isExplorer = false;

            Outlook.MailItem Item = GetMailItem(control.Context, ref isExplorer);
            BlueFilesContext CurrentContext = GetBlueFilesContext(Item, isExplorer ? control.Context : null);

            if (CurrentContext == null)
            {
                CurrentContext = BlueFilesContext.MainContext;
            }

            return CurrentContext;
        }

        /// <summary>
        /// Label callback, worked out in two passes. The first switch covers ids that need no item
        /// context, or fetch one themselves. The second runs only if no label was found yet and
        /// covers controls whose text comes from the current context. An id matched by neither
        /// returns null.
        /// </summary>
        public string LocalizedLabel(Office.IRibbonControl control)
        {
            String label = null;

            switch (control.Id)
            {
                case "CurrentUser":
                    BlueFilesContext currentContext = GetContextFromControl(control);
                    if (currentContext != null && currentContext.ContextUser != null)
                    {
                        // The shared user comes first with the real login in parentheses; for
                        // example, shared user "S" and user "U" give "S (U)".
                        if (currentContext.ContextSharedUser == null)
                            label = currentContext.ContextUser;
                        else label = currentContext.ContextSharedUser + " (" + currentContext.ContextUser + ")";
                    }
                    break;
                case "AssociatedAccounts":
                case "AssociatedAccountsCompose":
                    label = Properties.Resources.SwitchAccount;
                    break;
                case "ForceExcluded":
                    label = Properties.Resources.ForceForExcluded;
                    break;
                case "LorvoNoOpen":
                    label = Properties.Resources.OpenTransfert;
                    break;
                case "LorvoNoGroupHome":
                    label = Properties.Resources.Protection;
                    break;
                case "LorvoNoMenuHome":
                    if (BlueFilesContext.MainContext.Authenticated)
                    {
                        label = Properties.Resources.Disconnect;
                    }
                    else
                    {
                        label = Properties.Resources.Connect;
                    }
                    break;
                case "AdvancedOptionsHome":
                    label = Properties.Resources.AdvancedOptions;
                    break;
                case "Nextcloud":
                    label = "Nextcloud";
                    break;
                case "BlueFilesAttachments":
                    label = Properties.Resources.TransferAttachments;
                    break;
                case "TransferLink":
                    label = Properties.Resources.TransferLink;
                    break;
                case "ConnectHome":
                    // The connected or disconnected state is read from the control's context,
                    // while the login names shown come from the add-in-wide ThisAddIn values.
                    if (GetContextFromControl(control).Authenticated)
                    {
                        if (ThisAddIn.SharedUser != null)
                            label = Properties.Resources.Disconnect + " - " + ThisAddIn.SharedUser + " (" + ThisAddIn.Login + ")";
                        else
                            label = Properties.Resources.Disconnect + " - " + ThisAddIn.Login;
                    }
                    else
                    {
                        label = Properties.Resources.Connect;
                    }
                    break;
            }

            if (label == null)
            {
                BlueFilesContext CurrentContext = GetContextFromControl(control);

                if (CurrentContext != null)
                {
                    // Ids ending in "CT" share their label with the id without the suffix.
                    switch (control.Id)
                    {
                        case "PDFMenu":
                            label = Properties.Resources.PDFOptions;
                            break;
                        case "DownloadPDF":
                            label = Properties.Resources.DownloadablePDF;
                            break;
                        case "PrintPDF":
                            label = Properties.Resources.PrintablePDF;
                            break;
                        case "CompressFile":
                        case "CompressFileCT":
                            label = Properties.Resources.CompressTransfer;
                            break;
                        case "LorvoNoGroup":
                        case "LorvoNoGroupCT":
                            label = Properties.Resources.Protection;
                            break;
                        case "Connect":
                        case "ConnectCT":
                            // Same Connect/Disconnect text as ConnectHome, here for the
                            // per-message controls.
                            if (CurrentContext.Authenticated)
                            {
                                if (ThisAddIn.SharedUser != null)
                                    label = Properties.Resources.Disconnect + " - " + ThisAddIn.SharedUser + " (" + ThisAddIn.Login + ")";
                                else
                                    label = Properties.Resources.Disconnect + " - " + ThisAddIn.Login;
                            }
                            else
                            {
                                label = Properties.Resources.Connect;
                            }
                            break;
                        case "LorvoNoMenu":
                            label = Properties.Resources.TransferOptions;
                            break;
                        case "SendWithLorvoNo":
                        case "SendWithLorvoNoCT":
                            label = Properties.Resources.SecureSending;
                            break;
                        case "HasPassword":
                        case "HasPasswordCT":
                            label = Properties.Resources.SupplPwd;
                            break;
                        case "AddBigFileCT":
                        case "AddBigFile":
                            label = Properties.Resources.AddBigFile;
                            break;
                        case "AuthOptions":
                        case "AuthOptionsCT":
                            label = Properties.Resources.BlueFilesSettings;
                            break;
                        case "AdvancedOptionsCT":
                        case "AdvancedOptions":
                            label = Properties.Resources.AdvancedOptions;
                            break;
                        case "AddDirectory":
                        case "AddDirectoryCT":
                            label = Properties.Resources.AddDirectory;
                            break;
                        case "StorageDelay":
                            // The context's own delay takes precedence, then the maximum delay,
                            // then a default text. For example, StorageDelay 0 and MaxStorageDelay
                            // 30 give the StorageDelay resource followed by " 30"; if both are 0
                            // or negative, the default text is used.
                            if (CurrentContext.StorageDelay > 0)
                            {
                                label = Properties.Resources.StorageDelay + " " + CurrentContext.StorageDelay.ToString();
                            }
                            else
                            {
                                if (CurrentContext.MaxStorageDelay > 0)
                                {
                                    label = Properties.Resources.StorageDelay + " " + CurrentContext.MaxStorageDelay.ToString();
                                }
                                else label = Properties.Resources.StorageDelayDefault;
                            }
                            break;
                    }
                }
            }
            return label;

        }

        /// <summary>
        /// Image callback; any id not listed returns null, so that control gets no custom image.
        /// </summary>
        public System.Drawing.Bitmap GetImage(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "AssociatedAccounts":
                case "AssociatedAccountsCompose":
                case "CurrentUser":
                    return Properties.Resources.account;

                case "AdvancedOptionsHome":
                    return Properties.Resources.cog;
                case "AddBigFile":
                    return Properties.Resources.big_attachment;
                case "LorvoNoGroup":
                    return Properties.Resources.ico_bluefiles;
                case "ConnectHome":
                case "Connect":
                    // Shows the disconnect icon while authenticated and the connect icon
                    // otherwise, the reverse of the action the label offers.
                    bool authenticated = GetContextFromControl(control).Authenticated;
                    return authenticated ? Properties.Resources.ico_deconnection : Properties.Resources.ico_connection;
                case "LorvoNoOpen":
                    return Properties.Resources.open_transfer;
                case "AdvancedOptions":
                    return Properties.Resources.cog;
                case "LorvoNoMenu":
                    return Properties.Resources.cog;
                case "Nextcloud":
                    return Properties.Resources.nextcloud_icon;
                case "SendWithLorvoNo":

                    BlueFilesContext ctx = GetContextFromControl(control);
                    // The normal icon appears when either automatic or manual secured sending is
                    // on; otherwise the disabled variant is shown.
                    if (ctx != null && (ctx.AutoSecuredSending || ctx.ManualSecuredSending))
                    {
                        return Properties.Resources.ico_bluefiles;
                    }
                    else
                    {
                        return Properties.Resources.ico_bluefiles_disabled;
                    }

                case "LorvoNoMenuHome":
                    // Follows only the main context's login state, matching the label chosen for
                    // this id.
                    if (BlueFilesContext.MainContext.Authenticated)
                    {
                        return Properties.Resources.ico_bluefiles;
                    }
                    else
                    {
                        return Properties.Resources.ico_bluefiles_disabled;
                    }

                case "LorvoNoGroupHome":
                    return Properties.Resources.ico_bluefiles;

                case "TransferLink":
                    return Properties.Resources.link;

            }

            return null;
        }

        /// <summary>
        /// Returns the full text of the first embedded resource whose manifest name matches
        /// resourceName, compared ordinally and ignoring case. The name must be the complete
        /// manifest name, not a file name alone. Returns null when nothing matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader and the resource stream after the text
                    // is read.
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
    }
}
