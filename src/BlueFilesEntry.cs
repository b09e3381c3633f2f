/*
 * Renders one file or folder as a row in a list and turns clicks on it into calls back to the
 * owner. The owner supplies the DownloadEntry, OpenDirEntry and Cancelled delegates and the
 * SelectChanged handler, while the shared FileEntry pushes progress and state changes back through
 * its UpdateProgress and Update events. UpdateDownloading is the single place that maps the
 * entry's downloading flag, download path and the CanDownload switch onto which buttons, progress
 * bar and underline are shown.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public partial class BlueFilesEntry : UserControl
    {
        public FileEntry Entry { get; }
        public delegate void SelectChangedHandler();
        public event SelectChangedHandler SelectChanged;
        public Action<FileEntry, bool> DownloadEntry;
        public Action<FileEntry> OpenDirEntry;
        public Action Cancelled;

        private bool _canDownload;
        /// <summary>
        /// Setting this refreshes the row at once, so the owner can change it at any time without
        /// calling UpdateDownloading itself.
        /// </summary>
        public bool CanDownload
        {
            get => _canDownload;
            set
            {
                _canDownload = value;
                UpdateDownloading();
            }
        }

        private bool _canSelect;
        /// <summary>
        /// Only hides or shows the checkbox; its checked state is kept and IsSelected still reports
        /// it.
        /// </summary>
        public bool CanBeSelected
        {
            get => _canSelect;
            set
            {
                _canSelect = value;
                SelectCB.Visible = _canSelect;
            }
        }

        public BlueFilesEntry(FileEntry entry)
        {
            InitializeComponent();

            Entry = entry;
            Action updateProgress = () =>
            {
                progress.Value = Entry.progress;
            };
            Entry.UpdateProgress += updateProgress;
            Entry.Update += UpdateDownloading;
            // The entry outlives its row: a released row stops following it.
            Disposed += (s, e) => { Entry.UpdateProgress -= updateProgress; Entry.Update -= UpdateDownloading; };
            if (Entry.isdir)
            {
                Icon.Image = Properties.Resources.folder;
                SizeLabel.Text = "";
            }
            else
            {
                Icon.Image = Properties.Resources.file_document_outline;
                SizeLabel.Text = formatSize();
            }
            if (!Entry.isdir && !Entry.downloadable)
            {
                NotDownloadable.Visible = true;
                ActionBtn.Image = Properties.Resources.eye;
            }
            else { NotDownloadable.Visible = false; }
            // The copy button reads Entry.hash directly, so hiding the panel when it is null also
            // keeps the two in step.
            if (Entry.hash == null) { FingerprintPanel.Visible = false; }
            else
            {
                Fingerprint.Text = "0x" + Entry.hash;
            }

            // The name's bytes in the system's default encoding are read back as UTF-8, then
            // percent-escapes are decoded and trailing slashes dropped, so a folder name ending in
            // "/" shows without it.
            var byteArray = Encoding.Default.GetBytes(Entry.name);
            string utf8String = Encoding.UTF8.GetString(byteArray);
            NameLabel.Text = Uri.UnescapeDataString(utf8String).TrimEnd('/');

            NameLabel.ForeColor = Color.FromArgb(Convert.ToInt32("FF000000", 16));

            this.Invalidate();
        }

        /// <summary>
        /// Runs both from the entry's Update event and from the CanDownload setter.
        /// </summary>
        public void UpdateDownloading()
        {
            ActionBtn.Visible = _canDownload;
            ActionBtn.Enabled = !Entry.downloading;

            // The open-folder icon appears only once a finished download has left a path and no
            // new one is running.
            OpenImage.Visible = _canDownload && !Entry.downloading && Entry.downloadPath != null;
            progress.Visible = Entry.downloading;
            CancelBtn.Visible = Entry.downloading;
            if (Entry.downloading)
            {
                // The bar spans the row minus 16 pixels on each side, just under the entry panel;
                // the designer sets its Maximum to 1000.
                progress.Size = new Size(this.Width - 32, 8);
                progress.Location = new Point(16, EntryPanel.Bottom);
                progress.Value = Entry.progress;
            }
            // The underline is only ever added here, once; nothing shown removes it.
            if (OpenImage.Visible && !NameLabel.Font.Underline)
            {
                NameLabel.Font = new Font(NameLabel.Font, FontStyle.Underline);
            }

        }

        /// <summary>
        /// Subtracts 32 from the size, then divides by 1000 while above 1000 and prints up to two
        /// decimals; for example, size 1532 gives 1500, then 1.5, which fails the whole-number test
        /// but passes the one-decimal test, so "1.5" is printed with units[1]. A value of exactly
        /// 1000 stays in the smaller unit.
        /// </summary>
        private string formatSize()
        {
            string[] units = { Properties.Resources.Unit_o, Properties.Resources.Unit_ko, Properties.Resources.Unit_mo, Properties.Resources.Unit_go, Properties.Resources.Unit_to };

            float tmpSize = Entry.size - 32;
            int units_id = 0;
            while (tmpSize > 1000)
            {
                tmpSize /= 1000;
                units_id += 1;
            }
            if (tmpSize == (int)tmpSize)
                return ((int)tmpSize).ToString() + ' ' + units[units_id];
            if (tmpSize * 10 == (int)(tmpSize * 10))
                return tmpSize.ToString("0.0") + ' ' + units[units_id];
            return tmpSize.ToString("0.00") + ' ' + units[units_id];
        }

        /// <summary>
        /// Shared by the icon, name and size labels; folders always open, while files act only when
        /// downloads are allowed and none is running.
        /// </summary>
        private void CustomMouseClick(object sender, MouseEventArgs e)
        {
            if (Entry.isdir)
            {
                OpenDirEntry(Entry);
            }
            else if (CanDownload)
            {
                if (Entry.downloading)
                    return;
                if (Entry.downloadPath == null)
                {
                    // Clears any cancel flag left by CancelBtn before a new download starts; the
                    // row click passes true, the action button false.
                    Entry.SetCancel(false);
                    DownloadEntry(Entry, true);
                }
                else
                    new Process
                    { StartInfo = { FileName = "explorer", Arguments = "\"" + Entry.downloadPath + "\"" } }.Start();
            }
        }

        /// <summary>
        /// Also wired to ActionBtn, so hovering it highlights the whole row.
        /// </summary>
        private void CustomMouseEnter(object sender, EventArgs e)
        {
            NameLabel.ForeColor = Color.FromArgb(Convert.ToInt32("FF2196f3", 16)); //BLUE
            SizeLabel.ForeColor = Color.FromArgb(Convert.ToInt32("FF2196f3", 16)); //BLUE
            EntryPanel.BackColor = Color.FromArgb(230, 230, 230);
            if (Entry.isdir)
                Icon.Image = Properties.Resources.folder_open;
        }

        private void CustomMouseLeave(object sender, EventArgs e)
        {
            NameLabel.ForeColor = Color.FromArgb(Convert.ToInt32("FF000000", 16)); //BLACK
            SizeLabel.ForeColor = Color.FromArgb(Convert.ToInt32("FF000000", 16)); //BLACK
            EntryPanel.BackColor = Color.FromArgb(0, 0, 0, 0);
            if (Entry.isdir)
                Icon.Image = Properties.Resources.folder;
        }

        public void SetSelected(bool b)
        {
            SelectCB.Checked = b;
        }

        private void ActionBtn_Click(object sender, EventArgs e)
        {
            Entry.SetCancel(false);
            DownloadEntry(Entry, false);
        }

        public bool IsSelected()
        {
            return SelectCB.Checked;
        }

        private void SelectCB_Click(object sender, EventArgs e)
        {
            SelectChanged();
        }

        private void OpenImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (CanDownload && !Entry.downloading && Entry.downloadPath != null)
            {
                // The /select switch opens the containing folder with the file highlighted, unlike
                // the row click, which opens the path itself.
                new Process { StartInfo = { FileName = "explorer", Arguments = "/select,\"" + Entry.downloadPath + "\"" } }.Start();
            }
        }

        private void CancelBtn_MouseClick(object sender, MouseEventArgs e)
        {
            Entry.SetCancel(true);
            Cancelled?.Invoke();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Copies the bare hash, without the "0x" prefix shown in the label.
            if (Entry.hash != null)
                Clipboard.SetText(Entry.hash);
        }
    }
}
