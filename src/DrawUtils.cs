using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Rounded-rectangle helpers shared by the rounded controls.
    /// </summary>
    static class DrawUtils
    {
        /// <summary>
        /// Closed path of the rectangle with its four corners rounded. The radius is reduced so
        /// the corners fit; zero or less gives a plain rectangle.
        /// </summary>
        public static GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int diameter = Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            Rectangle arc = new Rectangle(bounds.Location, new Size(diameter, diameter));
            path.AddArc(arc, 180, 90);
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Clips the control to a rounded rectangle of its current size, so clicks and drawing stay
        /// inside the corners.
        /// </summary>
        public static void RecreateRegion(Control control, int radius)
        {
            if (control.Width <= 0 || control.Height <= 0)
            {
                return;
            }
            Region old = control.Region;
            using (GraphicsPath path = RoundedRect(new Rectangle(Point.Empty, control.Size), radius))
            {
                control.Region = new Region(path);
            }
            old?.Dispose();
        }
    }
}
