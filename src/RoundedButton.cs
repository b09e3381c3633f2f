/*
 * Button that paints itself: it fills a rounded rectangle of radius 5 with one of three colors and
 * draws its Text centered in white. The hover flag, set on mouse enter and cleared on leave, and
 * the Enabled state pick the color at paint time. Every color setter and every hover change
 * invalidates, so the change is drawn at once. Each resize passes the same radius 5 to the region
 * helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public class RoundedButton : System.Windows.Forms.Button
    {
        private Color buttonColor;
        private Color buttonColorDisabled;
        private Color buttonColorHover;
        private bool mouseHover;

        [Category("Custom")]
        [Description("Button color")]
        public Color ButtonColor
        {
            get
            {
                return buttonColor;
            }
            set
            {
                buttonColor = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Button color when disabled")]
        public Color ButtonColorDisabled
        {
            get
            {
                return buttonColorDisabled;
            }
            set
            {
                buttonColorDisabled = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Button color when mouse is over")]
        public Color ButtonColorHover
        {
            get
            {
                return buttonColorHover;
            }
            set
            {
                buttonColorHover = value;
                this.Invalidate();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // With UserPaint on, the framework calls OnPaint below instead of drawing the standard
            // button.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            DrawUtils.RecreateRegion(this, 5);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseHover = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseHover = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias; // Smooth the ellipse
            using (GraphicsPath p = DrawUtils.RoundedRect(new Rectangle(Point.Empty, this.Size), 5))
            {
                // Enabled and hovered gives ButtonColorHover, enabled and not hovered gives
                // ButtonColor, and disabled always gives ButtonColorDisabled whatever the hover
                // flag.
                using (Brush brush = new SolidBrush(this.Enabled ? (mouseHover ? buttonColorHover : buttonColor) : buttonColorDisabled))
                    e.Graphics.FillPath(brush, p);
            }

            // Centering in both directions places the text in the middle of ClientRectangle; the
            // brush is fixed white, so ForeColor has no effect on this button.
            StringFormat sf = new StringFormat();

            // Set the horizontal alignment to center.
            sf.Alignment = StringAlignment.Center;

            // Set the vertical alignment to center.
            sf.LineAlignment = StringAlignment.Center;              
            e.Graphics.DrawString(this.Text, this.Font, Brushes.White, this.ClientRectangle, sf);
            sf.Dispose();
        }

    }
}
