/*
 * A flow-layout panel that accepts files dragged onto it and draws a dashed rounded border around
 * itself. The border turns lighter and gets a pale blue fill while a file drag hovers over it.
 * Each drag handler updates the _dragOver flag and calls Invalidate, so OnPaint redraws with the
 * new state. GetRoundedRectangle builds the outline that OnPaint draws. On a drop, the dropped
 * file paths go to the FileDropped subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OutlookAddinFromAPI.TransferLink
{
    public class FileDropZone : FlowLayoutPanel
    {
        /// <summary>
        /// Set only on a drag-enter that carries file paths, and cleared on leave and on drop;
        /// OnPaint reads it to pick the border colour and whether to fill.
        /// </summary>
        private bool _dragOver = false;

        private IContainer components;

        /// <summary>
        /// Raised with the dropped file paths; because the invoke is null-conditional, a drop with
        /// no subscribers does nothing further.
        /// </summary>
        public event Action<string[]> FileDropped;

        public FileDropZone()
        {
            InitializeComponent();
            // Without AllowDrop the panel raises none of the drag events wired below.
            this.AllowDrop = true;
            this.DragEnter += OnDragEnterHandler;
            this.DragLeave += OnDragLeaveHandler;
            this.DragDrop += OnDragDropHandler;
            // Double buffering keeps the repaint after each Invalidate during a drag from
            // flickering.
            this.DoubleBuffered = true;

            this.BackColor = Color.White;
        }

        private void OnDragEnterHandler(object sender, DragEventArgs e)
        {
            // Only file-drop data is accepted; anything else shows the no-drop cursor and leaves
            // the highlight off.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                _dragOver = true;
                Invalidate();
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnDragLeaveHandler(object sender, EventArgs e)
        {
            _dragOver = false;
            Invalidate();
        }

        private void OnDragDropHandler(object sender, DragEventArgs e)
        {
            _dragOver = false;
            Invalidate();
            // The cast relies on file-drop data, which drag-enter already required before it
            // allowed Copy.
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            FileDropped?.Invoke(files);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle rect = this.ClientRectangle;
            // An inset of 8 pixels per side turns a 200x100 client area into a 184x84 rectangle
            // starting at (8,8).
            rect.Inflate(-8, -8); // inset border

            int cornerRadius = 12;

            using (Pen borderPen = new Pen(_dragOver ? Color.FromArgb(100, 180, 255) : Color.FromArgb(50, 100, 200), 3))
            {
                borderPen.DashStyle = DashStyle.Dash;

                using (GraphicsPath path = GetRoundedRectangle(rect, cornerRadius))
                {
                    g.DrawPath(borderPen, path);

                    if (_dragOver)
                    {
                        // The fill is painted after the border, over the same path.
                        g.FillPath(Brushes.AliceBlue, path);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed outline of four quarter arcs joined by straight edges, running clockwise
        /// from the top-left corner. Each arc sits in a square whose side is twice the radius, so
        /// with radius 12 the first arc spans (Left,Top) to (Left+24,Top+24) and sweeps from 180 to
        /// 270 degrees.
        /// </summary>
        private GraphicsPath GetRoundedRectangle(Rectangle rect, int radius)
        {
            int diameter = radius * 2;
            var path = new GraphicsPath();

            path.AddArc(rect.Left, rect.Top, diameter, diameter, 180, 90);
            path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);

            path.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270, 90);
            path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);

            path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);

            path.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90, 90);
            path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);

            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base panel is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
