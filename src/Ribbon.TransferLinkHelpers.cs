using System;
using System.Reflection;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace OutlookAddinFromAPI
{

    public partial class Ribbon : Office.IRibbonExtensibility
    {
        private sealed partial class au
        {
            public Outlook.Inspector inspector;
            public Ribbon kt;
            public BlueFilesContext CurrentContext;

            /// <summary>
            /// Inserts HTML at the cursor by rendering it in a temporary mail item and copying that
            /// item's Word content as WordOpenXML, then puts the cursor back where the selection
            /// ended.
            /// </summary>
            internal void InsertText(string s)
            {
                Word.Document doc = inspector.WordEditor as Word.Document;
                Word.Selection currentSelection = doc.Application.Selection;
                // Captured before insertion, because InsertXML moves the selection; the final
                // Select restores this position.
                int endPosition = currentSelection.Range.End;

                Outlook.MailItem temp = ThisAddIn.OutlookApplication.CreateItem(Outlook.OlItemType.olMailItem);
                temp.HTMLBody = s;
                Word.Document wordDocument = temp.GetInspector.WordEditor as Word.Document;
                String wordOpenXML = wordDocument.Range(Missing.Value, Missing.Value).WordOpenXML;

                object missing = Missing.Value;
                currentSelection.InsertXML(wordOpenXML, ref missing);

                ((Word.Document)doc).Range(endPosition, endPosition).Select();
                // The temporary item exists only to convert the HTML; deleting it after the copy
                // keeps it from staying behind.
                temp.Delete();
            }
        }

        private sealed partial class av
        {
            public TransferLinkPane transferLinkCmp;
            public Ribbon.au parent;
            public Microsoft.Office.Tools.CustomTaskPane transferLinkPane;

            internal void ReleasePane()
            {
                transferLinkCmp?.ReleaseBFContext();
                ThisAddIn.singleton.CustomTaskPanes.Remove(transferLinkPane);
                // ContainsKey guards Remove so a pane already forgotten for this context is
                // skipped.
                if (parent.kt.TransferLinkPanes.ContainsKey(parent.CurrentContext))
                {
                    parent.kt.TransferLinkPanes.Remove(parent.CurrentContext);
                }
            }

            internal void TransferLinkPane_VisibleChanged(object sender, EventArgs e)
            {
                // Hiding releases the session and forgets the pane but leaves it registered in
                // CustomTaskPanes, unlike ReleasePane.
                if (!transferLinkPane.Visible)
                {
                    transferLinkCmp?.ReleaseBFContext();
                    if (parent.kt.TransferLinkPanes.ContainsKey(parent.CurrentContext))
                    {
                        parent.kt.TransferLinkPanes.Remove(parent.CurrentContext);
                    }
                }
            }
        }
    }
}
