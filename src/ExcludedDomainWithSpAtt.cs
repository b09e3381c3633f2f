using System;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Asked at send time when some recipients are in excluded domains while the mail holds
    /// attachments that only a transfer can carry.
    /// </summary>
    internal partial class ExcludedDomainWithSpAtt : Form
    {
        // 1 keeps the exclusion, 0 sends securely to every recipient, 2 (closing too) aborts.
        public int Action = 2;

        public ExcludedDomainWithSpAtt()
        {
            InitializeComponent();
            SetWrappedText(Text1Label, Properties.Resources.ExcludeWithAtt1);
            SetWrappedText(Text2Label, Properties.Resources.ExcludeWithAtt2);
        }

        private static void SetWrappedText(Label label, string text)
        {
            // Mono measures an auto-sized label on one line, so the wrapped size is set here.
            label.Text = text;
            label.AutoSize = false;
            label.Size = TextRenderer.MeasureText(text ?? "", label.Font, new Size(label.MaximumSize.Width, 0), TextFormatFlags.WordBreak);
        }

        private void ForceBtn_Click(object sender, EventArgs e)
        {
            Choose(0);
        }

        private void KeepBtn_Click(object sender, EventArgs e)
        {
            Choose(1);
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Choose(2);
        }

        private void Choose(int action)
        {
            Action = action;
            DialogResult = action == 2 ? DialogResult.Cancel : DialogResult.OK;
            Close();
        }
    }
}
