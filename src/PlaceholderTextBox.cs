/*
 * Draws gray hint text in an empty, unfocused text box by turning the UserPaint style on, so
 * OnPaint below runs, or off, so the native box paints itself. Creation, text changes and focus
 * changes each recompute that style and invalidate, so the hint is hidden while the box has focus
 * or holds text.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OutlookAddinFromAPI
{
    class PlaceholderTextBox : TextBox
    {
        /// <summary>
        /// Assigning this field directly skips the Invalidate that Placeholder performs, so a new
        /// hint appears only at the next repaint.
        /// </summary>
        public string placeHolderText = "";

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.SetStyle(ControlStyles.UserPaint, Text.Length == 0);
            this.AutoSize = false;
        }

        [Category("Custom")]
        [Description("Placeholder to display when field is empty")]
        [Localizable(true)]
        public string Placeholder
        {
            get
            {
                return placeHolderText;
            }
            set
            {
                placeHolderText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Forces the style either way; the next text or focus change recomputes it from Text and
        /// focus.
        /// </summary>
        public void OverridePaint(bool b)
        {
            this.SetStyle(ControlStyles.UserPaint, b);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Custom painting turns off as soon as any text exists and back on when the text is
            // cleared outside the box; while it has focus, painting stays native.
            this.SetStyle(ControlStyles.UserPaint, Text.Length == 0 && !Focused);
            Invalidate();
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            this.SetStyle(ControlStyles.UserPaint, false);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            this.SetStyle(ControlStyles.UserPaint, Text.Length == 0);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Text.Length == 0)
            {
                // The hint is drawn at the top-left corner, in a darker gray when enabled and a
                // lighter gray when disabled.
                if (Enabled) using (Brush brush = new SolidBrush(Color.FromArgb(120, 120, 120))) e.Graphics.DrawString(placeHolderText, Font, brush, 0f, 0f);
                else using (Brush brush = new SolidBrush(Color.FromArgb(180,180,180))) e.Graphics.DrawString(placeHolderText, Font, brush, 0f, 0f);
            }

        }

    }
}
