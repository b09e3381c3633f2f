using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Pane listing the attachments that go with the transfer only (big files, folders, Nextcloud
    /// files), each with its size and a button that takes it out of the mail.
    /// </summary>
    internal partial class BlueFilesAttachment : UserControl
    {
        public event Action UpdateBlueFilesAttachments;

        private BlueFilesContext context;
        private Dictionary<FileEntry, Control> rows = new Dictionary<FileEntry, Control>();
        private string removeText = new System.ComponentModel.ComponentResourceManager(typeof(BlueFilesAttachment)).GetString("RemoveText");

        public BlueFilesAttachment(BlueFilesContext context)
        {
            InitializeComponent();
            this.context = context;
        }

        public void AddAttachment(FileEntry entry)
        {
            // The context keeps this handler after the pane is closed.
            if (IsDisposed)
            {
                context.SpecialAttachmentAdd -= AddAttachment;
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new Action(() => AddAttachment(entry)));
                return;
            }
            // The mail's own attachments show in Outlook already.
            if (entry.source == FileEntry.FileSource.SRC_MAIL || rows.ContainsKey(entry))
                return;

            FlowLayoutPanel row = new FlowLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                BackColor = Color.White,
                Margin = new Padding(4),
                Padding = new Padding(4, 2, 2, 2)
            };
            PictureBox icon = new PictureBox
            {
                Size = new Size(20, 20),
                SizeMode = PictureBoxSizeMode.Zoom,
                Margin = new Padding(0, 2, 4, 0),
                Image = entry.source == FileEntry.FileSource.SRC_NEXTCLOUD ? Properties.Resources.nextcloud_icon
                    : entry.isdir ? Properties.Resources.folder : Properties.Resources.file_document_outline
            };
            Label name = new Label
            {
                AutoSize = true,
                AutoEllipsis = true,
                MaximumSize = new Size(240, 20),
                Margin = new Padding(0, 5, 4, 0),
                Text = entry.name
            };
            Label size = new Label
            {
                AutoSize = true,
                ForeColor = Color.DimGray,
                Margin = new Padding(0, 5, 4, 0),
                // A folder picked on disk has no size; Nextcloud gives sizes 32 over, as BlueFilesEntry shows.
                Text = (entry.isdir && entry.size <= 0) ? "" : TransferLinkFile.FormatSize((ulong)Math.Max(entry.source == FileEntry.FileSource.SRC_NEXTCLOUD ? entry.size - 32 : entry.size, 0))
            };
            PictureBox remove = new PictureBox
            {
                Size = new Size(20, 20),
                SizeMode = PictureBoxSizeMode.Zoom,
                Margin = new Padding(0, 2, 0, 0),
                Cursor = Cursors.Hand,
                Image = Properties.Resources.close_circle_outline
            };
            RemoveTip.SetToolTip(remove, removeText);
            remove.Click += (s, e) =>
            {
                context.SpecialAttachments.Remove(entry);
                RemoveAttachment(entry);
                UpdateBlueFilesAttachments?.Invoke();
            };
            row.Controls.AddRange(new Control[] { icon, name, size, remove });
            rows.Add(entry, row);
            AttachmentsPanel.Controls.Add(row);
        }

        public void RemoveAttachment(FileEntry entry)
        {
            Control row;
            if (IsDisposed || !rows.TryGetValue(entry, out row))
                return;
            rows.Remove(entry);
            AttachmentsPanel.Controls.Remove(row);
            row.Dispose();
        }
    }
}
