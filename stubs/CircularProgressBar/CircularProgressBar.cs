// Stand-in for the CircularProgressBar library: a progress bar drawn as a ring, with the
// properties the add-in's designers set. The value is an arc from StartAngle; Marquee style turns
// an arc once every MarqueeAnimationSpeed ms. Value changes animate through WinFormAnimation.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WinFormAnimation;

namespace CircularProgressBar
{
    public class CircularProgressBar : ProgressBar
    {
        private const float MarqueeSweep = 90f;

        private readonly Animator valueAnimator = new Animator();
        private readonly Animator marqueeAnimator = new Animator { Repeat = true };
        private float shownValue;
        private float marqueeAngle;
        private ProgressBarStyle style = ProgressBarStyle.Blocks;
        private int marqueeSpeed = 100;

        private Color innerColor = Color.White;
        private int innerMargin;
        private int innerWidth = -1;
        private Color outerColor = Color.Gray;
        private int outerMargin;
        private int outerWidth = 10;
        private Color progressColor = Color.SteelBlue;
        private int progressWidth = 10;
        private Font secondaryFont;
        private int startAngle = 270;
        private Color subscriptColor = Color.Gray;
        private Padding subscriptMargin;
        private string subscriptText = "";
        private Color superscriptColor = Color.Gray;
        private Padding superscriptMargin;
        private string superscriptText = "";
        private Padding textMargin;

        public CircularProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            secondaryFont = Font;
        }

        /// <summary>
        /// Easing of value changes.
        /// </summary>
        public KnownAnimationFunctions AnimationFunction
        {
            get { return valueAnimator.Function; }
            set { valueAnimator.Function = value; }
        }

        /// <summary>
        /// Duration in ms of the move to a new value (0: no animation).
        /// </summary>
        public int AnimationSpeed { get; set; } = 500;

        public Color InnerColor { get { return innerColor; } set { innerColor = value; Invalidate(); } }
        public int InnerMargin { get { return innerMargin; } set { innerMargin = value; Invalidate(); } }
        /// <summary>Width of the inner ring; -1 fills the disc.</summary>
        public int InnerWidth { get { return innerWidth; } set { innerWidth = value; Invalidate(); } }
        public Color OuterColor { get { return outerColor; } set { outerColor = value; Invalidate(); } }
        /// <summary>Gap between the progress band's outer edge and the outer ring (may be negative: the ring then lies under the band).</summary>
        public int OuterMargin { get { return outerMargin; } set { outerMargin = value; Invalidate(); } }
        public int OuterWidth { get { return outerWidth; } set { outerWidth = value; Invalidate(); } }
        public Color ProgressColor { get { return progressColor; } set { progressColor = value; Invalidate(); } }
        public int ProgressWidth { get { return progressWidth; } set { progressWidth = value; Invalidate(); } }
        public Font SecondaryFont { get { return secondaryFont; } set { secondaryFont = value; Invalidate(); } }
        /// <summary>Angle in degrees, clockwise from 3 o'clock, where the progress arc starts (270: top).</summary>
        public int StartAngle { get { return startAngle; } set { startAngle = value; Invalidate(); } }
        public Color SubscriptColor { get { return subscriptColor; } set { subscriptColor = value; Invalidate(); } }
        public Padding SubscriptMargin { get { return subscriptMargin; } set { subscriptMargin = value; Invalidate(); } }
        public string SubscriptText { get { return subscriptText; } set { subscriptText = value ?? ""; Invalidate(); } }
        public Color SuperscriptColor { get { return superscriptColor; } set { superscriptColor = value; Invalidate(); } }
        public Padding SuperscriptMargin { get { return superscriptMargin; } set { superscriptMargin = value; Invalidate(); } }
        public string SuperscriptText { get { return superscriptText; } set { superscriptText = value ?? ""; Invalidate(); } }
        public Padding TextMargin { get { return textMargin; } set { textMargin = value; Invalidate(); } }

        public new int Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
                if (AnimationSpeed <= 0 || !IsHandleCreated)
                {
                    valueAnimator.Stop();
                    shownValue = value;
                    Invalidate();
                    return;
                }
                valueAnimator.Play(shownValue, value, AnimationSpeed, v => { shownValue = v; Invalidate(); });
            }
        }

        public new ProgressBarStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
                UpdateMarquee();
                Invalidate();
            }
        }

        /// <summary>
        /// Time in ms of one turn of the marquee arc.
        /// </summary>
        public new int MarqueeAnimationSpeed
        {
            get
            {
                return marqueeSpeed;
            }
            set
            {
                marqueeSpeed = Math.Max(1, value);
                if (marqueeAnimator.IsPlaying)
                {
                    marqueeAnimator.Stop();
                }
                UpdateMarquee();
            }
        }

        private void UpdateMarquee()
        {
            bool run = style == ProgressBarStyle.Marquee && Visible && IsHandleCreated;
            if (run && !marqueeAnimator.IsPlaying)
            {
                marqueeAnimator.Play(0, 360, marqueeSpeed, a => { marqueeAngle = a; Invalidate(); });
            }
            else if (!run && marqueeAnimator.IsPlaying)
            {
                marqueeAnimator.Stop();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            shownValue = base.Value;
            UpdateMarquee();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            marqueeAnimator.Stop();
            valueAnimator.Stop();
            base.OnHandleDestroyed(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateMarquee();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                valueAnimator.Dispose();
                marqueeAnimator.Dispose();
            }
            base.Dispose(disposing);
        }

        private static RectangleF Circle(PointF center, float radius)
        {
            return new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The background is painted in OnPaint, over whatever the base bar drew.
        }

        private void PaintBack(Graphics g)
        {
            if (BackColor.A < 255 && Parent != null)
            {
                // See-through: the parent paints what lies under this control.
                GraphicsState state = g.Save();
                g.TranslateTransform(-Left, -Top);
                using (PaintEventArgs pe = new PaintEventArgs(g, new Rectangle(Location, Size)))
                {
                    InvokePaintBackground(Parent, pe);
                    InvokePaint(Parent, pe);
                }
                g.Restore(state);
            }
            if (BackColor.A > 0)
            {
                using (SolidBrush back = new SolidBrush(BackColor))
                {
                    g.FillRectangle(back, ClientRectangle);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PaintBack(g);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            PointF center = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            // The progress band's middle line; the band touches the control's edge.
            float radius = Math.Min(ClientSize.Width, ClientSize.Height) / 2f - progressWidth / 2f - 1;
            if (radius <= 0)
            {
                return;
            }

            float outerRadius = radius + progressWidth / 2f + outerMargin + outerWidth / 2f;
            if (outerWidth > 0 && outerRadius > 0)
            {
                using (Pen pen = new Pen(outerColor, outerWidth))
                {
                    g.DrawEllipse(pen, Circle(center, outerRadius));
                }
            }

            float innerEdge = radius - progressWidth / 2f - innerMargin;
            if (innerEdge > 0)
            {
                if (innerWidth < 0)
                {
                    using (SolidBrush brush = new SolidBrush(innerColor))
                    {
                        g.FillEllipse(brush, Circle(center, innerEdge));
                    }
                }
                else if (innerWidth > 0)
                {
                    using (Pen pen = new Pen(innerColor, innerWidth))
                    {
                        g.DrawEllipse(pen, Circle(center, Math.Max(1, innerEdge - innerWidth / 2f)));
                    }
                }
            }

            if (progressWidth > 0)
            {
                float start = startAngle;
                float sweep;
                if (style == ProgressBarStyle.Marquee)
                {
                    start += marqueeAngle;
                    sweep = MarqueeSweep;
                }
                else
                {
                    float range = Math.Max(1, Maximum - Minimum);
                    sweep = 360f * Math.Max(0, Math.Min(1, (shownValue - Minimum) / range));
                }
                if (sweep > 0)
                {
                    using (Pen pen = new Pen(progressColor, progressWidth))
                    {
                        if (sweep >= 360f)
                        {
                            g.DrawEllipse(pen, Circle(center, radius));
                        }
                        else
                        {
                            g.DrawArc(pen, Circle(center, radius), start, sweep);
                        }
                    }
                }
            }

            DrawTexts(g, center);
        }

        /// <summary>
        /// The text in the middle (shifted by TextMargin), with the superscript and subscript in
        /// SecondaryFont just after it, each shifted by its margin.
        /// </summary>
        private void DrawTexts(Graphics g, PointF center)
        {
            string text = Text;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            SizeF size = g.MeasureString(text, Font);
            float x = center.X - size.Width / 2f + textMargin.Left - textMargin.Right;
            float y = center.Y - size.Height / 2f + textMargin.Top - textMargin.Bottom;
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                g.DrawString(text, Font, brush, x, y);
            }
            Font small = secondaryFont ?? Font;
            if (superscriptText.Length > 0)
            {
                using (SolidBrush brush = new SolidBrush(superscriptColor))
                {
                    g.DrawString(superscriptText, small, brush, x + size.Width + superscriptMargin.Left,
                        y + superscriptMargin.Top - superscriptMargin.Bottom);
                }
            }
            if (subscriptText.Length > 0)
            {
                SizeF subSize = g.MeasureString(subscriptText, small);
                using (SolidBrush brush = new SolidBrush(subscriptColor))
                {
                    g.DrawString(subscriptText, small, brush, x + size.Width + subscriptMargin.Left,
                        y + size.Height - subSize.Height + subscriptMargin.Top - subscriptMargin.Bottom);
                }
            }
        }
    }
}
