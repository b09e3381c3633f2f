/*
 * Two helpers nested in Ribbon. One inserts an HTML string at the caret of an Outlook inspector's
 * Word editor: it renders the HTML in a throwaway mail item and copies that item's WordOpenXML.
 * The other tears down a transfer-link task pane and removes its entry from the owner's
 * TransferLinkPanes map, keyed by the inserter's CurrentContext. Both therefore rely on owner and
 * CurrentContext being set first.
 */
using System;
using System.Reflection;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace OutlookAddinFromAPI
{

    public partial class Ribbon : Office.IRibbonExtensibility
    {
        private sealed partial class InspectorTextInserter
        {
            public Outlook.Inspector inspector;
            public Ribbon owner;
            public BlueFilesContext CurrentContext;

            internal void InsertText(string s)
            {
                Word.Document doc = inspector.WordEditor as Word.Document;
                Word.Selection currentSelection = doc.Application.Selection;
                // Records where the selection ends before inserting, so the selection can
                // afterwards be collapsed back to this offset.
                int endPosition = currentSelection.Range.End;

                // Loading the HTML into a temporary mail item lets its Word editor convert it to
                // WordOpenXML, and the item is deleted once the XML has been inserted.
                Outlook.MailItem temp = ThisAddIn.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                temp.HTMLBody = s;
                Word.Document wordDocument = temp.GetInspector.WordEditor as Word.Document;
                String wordOpenXML = wordDocument.Range(Missing.Value, Missing.Value).WordOpenXML;

                object missing = Missing.Value;
                currentSelection.InsertXML(wordOpenXML, ref missing);

                doc.Range(endPosition, endPosition).Select();
                temp.Delete();
            }
        }

        private sealed partial class TransferLinkPaneHandlers
        {
            public TransferLinkPane transferLinkCmp;
            public Ribbon.InspectorTextInserter textInserter;
            public Microsoft.Office.Tools.CustomTaskPane transferLinkPane;

            internal void ReleasePane()
            {
                transferLinkCmp?.ReleaseBFContext();
                ThisAddIn.singleton.CustomTaskPanes.Remove(transferLinkPane);
                // The ContainsKey guard lets this run even if the entry is already gone. The
                // hidden-pane handler below repeats the same cleanup but leaves the task pane
                // registered with CustomTaskPanes.
                if (textInserter.owner.TransferLinkPanes.ContainsKey(textInserter.CurrentContext))
                {
                    textInserter.owner.TransferLinkPanes.Remove(textInserter.CurrentContext);
                }
            }

            internal void TransferLinkPane_VisibleChanged(object sender, EventArgs e)
            {
                if (!transferLinkPane.Visible)
                {
                    transferLinkCmp?.ReleaseBFContext();
                    if (textInserter.owner.TransferLinkPanes.ContainsKey(textInserter.CurrentContext))
                    {
                        textInserter.owner.TransferLinkPanes.Remove(textInserter.CurrentContext);
                    }
                }
            }
        }
    }
}
