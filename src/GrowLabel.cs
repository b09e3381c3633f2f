using System;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Label whose height follows its text, word-wrapped at its width. With AutoSize on, the width
    /// also follows the text up to MaximumSize.Width (when set), and the height grows past it.
    /// </summary>
    public class GrowLabel : Label
    {
        private bool growing;
        private bool autoWidth;

        public GrowLabel()
        {
            base.AutoSize = false;
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            // The label never sizes itself on one line: an AutoSize request (designer or
            // resources) only makes the width follow the text here.
            if (base.AutoSize)
            {
                autoWidth = true;
                base.AutoSize = false;
                ResizeLabel();
            }
        }

        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                base.MaximumSize = value;
                ResizeLabel();
            }
        }

        private void ResizeLabel()
        {
            if (growing || Font == null)
            {
                return;
            }
            growing = true;
            try
            {
                TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
                if (!UseMnemonic)
                {
                    flags |= TextFormatFlags.NoPrefix;
                }
                int border = Width - ClientSize.Width;
                int width = Width;
                if (autoWidth)
                {
                    // Single-line width of the text, capped by MaximumSize.Width.
                    width = TextRenderer.MeasureText(Text, Font, new Size(int.MaxValue, int.MaxValue), flags).Width + Padding.Horizontal + border;
                    if (MaximumSize.Width > 0)
                    {
                        width = Math.Min(width, MaximumSize.Width);
                    }
                    width = Math.Max(width, MinimumSize.Width);
                }
                int textWidth = Math.Max(1, width - border - Padding.Horizontal);
                Size textSize = TextRenderer.MeasureText(Text.Length > 0 ? Text : " ", Font, new Size(textWidth, int.MaxValue), flags);
                // 3 pixels of slack: a label drawn with GDI+ drops a last line that does not fit whole.
                int height = Math.Max(textSize.Height + 3 + Padding.Vertical + Height - ClientSize.Height, MinimumSize.Height);
                if (width != Width || height != Height)
                {
                    Size = new Size(width, height);
                }
            }
            finally
            {
                growing = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ResizeLabel();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ResizeLabel();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            ResizeLabel();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResizeLabel();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            ResizeLabel();
        }
    }
}
