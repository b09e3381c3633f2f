/*
 * Flow layout panel that paints its own background: a CustomBackColor fill with a
 * CustomBorderColor outline, rounded when CornerRadius is above zero and square otherwise. Each
 * custom property setter invalidates, so the next paint uses the new value; resizing hands the
 * current radius to the region helper.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal class RoundedLayoutPanel : FlowLayoutPanel
    {
        private int radius = 5;
        private Color customBackColor = Color.FromArgb(232, 240, 254);
        private Color customBorderColor = Color.FromArgb(220, 220, 220);
        private float customBorderThickness = 2f;

        [Category("Custom")]
        [Description("Corner radius")]
        public int CornerRadius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Custom Back color")]
        public Color CustomBackColor
        {
            get
            {
                return customBackColor;
            }
            set
            {
                customBackColor = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Custom Border color")]
        public Color CustomBorderColor
        {
            get
            {
                return customBorderColor;
            }
            set
            {
                customBorderColor = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Custom Border thicknesees")]
        public float CustomBorderThickness
        {
            get
            {
                return customBorderThickness;
            }
            set
            {
                customBorderThickness = value;
                this.Invalidate();
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // The CornerRadius setter only invalidates, so a new radius reaches this helper only
            // at the next resize.
            DrawUtils.RecreateRegion(this, radius);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background is painted first, so any area outside the rounded path keeps
            // BackColor.
            base.OnPaintBackground(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if (radius > 0)
            {
                // The path is inset by (int)(thickness + 1) on every side so the pen stroke,
                // centered on the path, stays inside the control; with thickness 2 and a 100 by 50
                // panel the rectangle is (3, 3, 94, 44).
                using (GraphicsPath p = DrawUtils.RoundedRect(new Rectangle((int)(customBorderThickness + 1f), (int)(customBorderThickness + 1f),
                Width - ((int)(customBorderThickness + 1f) * 2), Height - ((int)(customBorderThickness + 1f) * 2)), radius))

                {
                    Brush fillBrush = new SolidBrush(customBackColor);
                    e.Graphics.FillPath(fillBrush, p);
                    Pen borderPen = new Pen(customBorderColor, customBorderThickness);
                    e.Graphics.DrawPath(borderPen, p);
                    fillBrush.Dispose();
                    borderPen.Dispose();
                }
            }
            else
            {
                // A zero or negative radius fills the whole client area and draws the border on
                // (1, 1, Width - 3, Height - 3), which for a 100 wide panel is a frame from x 1 to
                // x 98.
                Brush fillBrush = new SolidBrush(customBackColor);
                e.Graphics.FillRectangle(fillBrush, new Rectangle(0, 0, Width, Height));
                Pen borderPen = new Pen(customBorderColor, customBorderThickness);
                e.Graphics.DrawRectangle(borderPen, new Rectangle(1, 1, Width - 3, Height - 3));
                fillBrush.Dispose();
                borderPen.Dispose();
            }
        }
    }
}
