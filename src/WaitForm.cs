using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class WaitForm : Form
    {
        public Action Cancel;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread every 250 ms, so controls
        /// must not be touched directly. It is disposed when the form closes.
        /// </summary>
        private System.Timers.Timer UpdateTimer = new System.Timers.Timer(250);

        public WaitForm(BlueFilesContext context)
        {
            this.InitializeComponent();
            this.ProgressBar.MarqueeAnimationSpeed = 10;
            this.ProgressBar.Maximum = 1000;
            this.ProgressBar.Minimum = 0;

            UpdateTimer.Elapsed += (s, e) =>
            {
                try
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // A SendProgress of zero means no progress is known yet. Any other value
                        // must lie within 0..1000 or setting Value throws, and the catch swallows
                        // that.
                        if (context.SendProgress == 0)
                        {
                            this.ProgressBar.Style = ProgressBarStyle.Marquee;
                        }
                        else
                        {
                            this.ProgressBar.Style = ProgressBarStyle.Continuous;
                            this.ProgressBar.Value = context.SendProgress;
                        }
                    }));
                }
                catch (Exception)
                {
                    // ignore errors if form was destroyed with a concurrent thread
                }
            };

            UpdateTimer.Start();
            this.FormClosed += (s, e) => UpdateTimer.Dispose();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // If no handler is attached, the click does nothing.
            Cancel?.Invoke();
        }

    }
}
