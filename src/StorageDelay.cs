using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Lets the user choose how many days this mail's content stays on the server. A delay of 0
    /// keeps the default one.
    /// </summary>
    internal partial class StorageDelay : Form
    {
        private BlueFilesContext context;

        public StorageDelay(BlueFilesContext context)
        {
            InitializeComponent();
            this.context = context;
            // Without a server maximum, the choice is capped at one year.
            int max = context.MaxStorageDelay > 0 ? context.MaxStorageDelay : 365;
            DelayValue.Maximum = max;
            MaxLabel.Text = string.Format(MaxLabel.Text, max);
            CustomDelayCB.Checked = context.StorageDelay > 0;
            DelayValue.Value = Math.Min(Math.Max(context.StorageDelay > 0 ? context.StorageDelay : max, 1), max);
            DelayValue.Enabled = CustomDelayCB.Checked;
        }

        private void CustomDelayCB_CheckedChanged(object sender, EventArgs e)
        {
            DelayValue.Enabled = CustomDelayCB.Checked;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            context.StorageDelay = CustomDelayCB.Checked ? (int)DelayValue.Value : 0;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
