/*
 * Check box drawn only as an image stretched over DisplayRectangle: the check-circle resource when
 * Checked, the plain circle otherwise. No caption text is painted.
 */
using OutlookAddinFromAPI.Properties;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public class RoundedCheckBox : CheckBox
    {

        /// <summary>
        /// Draw the checkbox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // An indeterminate box has Checked true, so it shows the check-circle image.
            if (Checked)
            {
                e.Graphics.DrawImage(Resources.check_circle_outline, this.DisplayRectangle);
            }
            else
            {
                e.Graphics.DrawImage(Resources.circle_outline, this.DisplayRectangle);
            }
        }
    }
}
