using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// A flat, custom-colored replacement for the WinForms ProgressBar.
    /// In Marquee style a half-width block sweeps across the bar once per second.
    /// </summary>
    public class ProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>
        /// Timer for looping the animation, on the UI thread (Invalidate from a pool thread corrupts
        /// Mono's double buffer)
        /// </summary>
        private Timer updateTimer = new Timer { Interval = 20 };

        private System.Drawing.Brush back = new SolidBrush(Color.FromArgb(203, 244, 255));
        private System.Drawing.Brush front = new SolidBrush(Color.FromArgb(54, 207, 255));

        public ProgressBar() : base()
        {
            // UserPaint makes OnPaint draw the bar instead of the native control.
            SetStyle(ControlStyles.UserPaint, true);
            // The timer repaints every 20 ms while Marquee style is active.
            updateTimer.Tick += delegate { Invalidate(); };
        }

        protected override void Dispose(bool disposing)
        {
            // The timer would go on repainting a released bar.
            if (disposing)
            {
                updateTimer.Dispose();
                back.Dispose();
                front.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the main event area where all the drawing happens
        /// </summary>
        /// <param name="e">Arguments for the onpaint method</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The bar's own size, not the area to repaint, gives the block and fill widths.
            var rec = ClientRectangle;

            if (ProgressBarRenderer.IsSupported) ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.ClipRectangle);

            e.Graphics.FillRectangle(back, 0, 0, Width, Height);
            e.Graphics.SmoothingMode = SmoothingMode.None;

            if (Style == ProgressBarStyle.Marquee)
            {
                if (!updateTimer.Enabled) updateTimer.Start();

                rec.Width = rec.Width / 2;

                // Position comes from the milliseconds within the current second: at width 200 and
                // 250 ms the block starts at 50.
                long totalTimeMilliSec = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
                long totalTimeMilliSecInSec = totalTimeMilliSec % 1000;

                long marqueeAnimationPosition = (this.Width * totalTimeMilliSecInSec) / 1000;

                // Wrap-around: width 200, block 100, position 150 draws 150 to 200 plus 0 to 50.
                if (rec.Width + marqueeAnimationPosition > this.Width)
                {
                    long remainingSpaceNeeded = (rec.Width + marqueeAnimationPosition) - this.Width;
                    e.Graphics.FillRectangle(front, marqueeAnimationPosition, 0, this.Width - marqueeAnimationPosition, rec.Height);

                    e.Graphics.FillRectangle(front, 0, 0, remainingSpaceNeeded, rec.Height);
                }
                else
                {
                    e.Graphics.FillRectangle(front, marqueeAnimationPosition, 0, rec.Width, rec.Height);
                }

                return;
            }

            // Outside Marquee the timer stops, so a static bar is not repainted.
            if (updateTimer.Enabled) updateTimer.Stop();

            // Fill is Value / Maximum of the width: 30 of 120 on 200 pixels fills 50.
            rec.Width = (int)(rec.Width * ((double)Value / Maximum));

            //this creates the filled in bar
            e.Graphics.FillRectangle(front, 0, 0, rec.Width / 2, rec.Height);

            e.Graphics.FillRectangle(front, (rec.Width / 2), 0, rec.Width / 2, rec.Height);
        }
    }
}
