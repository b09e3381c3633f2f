using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Banner above a mail telling that some recipients are in excluded domains, with the choice
    /// to send securely to every recipient.
    /// </summary>
    internal partial class ExcludedDomainsAlertPane : UserControl
    {
        public event System.Action SetForceBlueFilesForAll;

        private MailItem mailItem;
        private BlueFilesContext context;

        public ExcludedDomainsAlertPane(MailItem mailItem, BlueFilesContext context)
        {
            InitializeComponent();
            this.mailItem = mailItem;
            this.context = context;
            Info1Label.Text = Properties.Resources.ExcludeMoreInfo1;
            Info2Label.Text = Properties.Resources.ExcludeMoreInfo2;
            ForceLorvoNoForAll.Checked = context.ForceExcludedDomains;
        }

        private void MainPanel_Resize(object sender, EventArgs e)
        {
            // Labels wrap at the pane's width.
            Size max = new Size(Math.Max(MainPanel.ClientSize.Width - 12, 50), 0);
            Info1Label.MaximumSize = max;
            Info2Label.MaximumSize = max;
        }

        private void ForceLorvoNoForAll_CheckedChanged(object sender, EventArgs e)
        {
            // The ribbon's toggle sets the box to the context's value; nothing more to do then.
            if (ForceLorvoNoForAll.Checked == context.ForceExcludedDomains)
                return;
            // Same effect as the ribbon's ForceExcluded toggle.
            context.ForceExcludedDomains = ForceLorvoNoForAll.Checked;
            if (context.ForceExcludedDomains)
            {
                context.ManualSecuredSending = true;
            }
            else
            {
                bool notExcluded = false;
                bool hasExcluded = false;
                context.CheckExcludedRecipients(mailItem, ref notExcluded, ref hasExcluded);
                if (!notExcluded && hasExcluded)
                    context.ManualSecuredSending = false;
            }
            SetForceBlueFilesForAll?.Invoke();
        }
    }
}
