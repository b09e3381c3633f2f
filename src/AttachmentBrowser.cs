/*
 * Shows a tree of attachment file entries as a user control whose panels and rows are laid out by
 * hand, scaled from the screen DPI. SetAttachments turns a FileEntry array into sorted
 * BlueFilesEntry rows. OpenDirEntry changes the shown directory and keeps the breadcrumb of
 * EntryPathSegment controls in CurrentPathLayout in step. AttachmentView_Resize then positions
 * every panel, header column and row through ResizeFileTree and ResizePathLayout. A search box
 * shows matches from the whole tree as one flat list and returns to the saved directory when
 * cleared. A selection mode swaps the bottom bar and adds checkboxes, and the host receives
 * downloads and Nextcloud requests through delegate fields.
 */
using OutlookAddinFromAPI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class AttachmentBrowser : UserControl
    {
        /// <summary>
        /// Handed unchanged to every row built by SetAttachments, so it must be assigned before
        /// attachments are set; rows built earlier keep the old value.
        /// </summary>
        public Action<FileEntry, bool> DownloadEntry;
        /// <summary>
        /// Invoked by the DlAll button; nothing happens while it is null.
        /// </summary>
        public Action DownloadAll;
        /// <summary>
        /// Invoked by NextcloudSelect once at least one row is selected; the host can then read the
        /// picked rows with GetSelectedAttachments.
        /// </summary>
        public Action DisplayNextcloudBrowser;
        /// <summary>
        /// Top-level entries, shown when the root breadcrumb segment is opened and used as the
        /// starting queue for search. SetAttachments sorts this array in place when the root is
        /// shown.
        /// </summary>
        public FileEntry[] fileStructure;
        /// <summary>
        /// Breadcrumb segment of the directory that was shown before a search began. The search
        /// sets it on its first non-empty text, and OpenDirEntry uses it to return to that
        /// directory when the text is cleared, then resets it.
        /// </summary>
        public EntryPathSegment BackupCurrentEntry = null;
        /// <summary>
        /// Horizontal and vertical scale factors set once in the constructor; each layout constant
        /// below is multiplied by them before use.
        /// </summary>
        private float factX = 0;
        private float factY = 0;

        //Factors for size and positions calcul
        private const float BPLH_FOLDERIMAGE_SIZE = 56f;
        /// <summary>
        /// The constants below are pixel sizes at 144 DPI. For example, FILEIMAGE_SIZE 40 becomes
        /// 26 px at 96 DPI, because the factor is 96/144, about 0.667, and the result is truncated
        /// by the int cast.
        /// </summary>
        private const float FOLDERIMAGE_SIZE = 40f;
        private const float FILEIMAGE_SIZE = 40f;
        private const float ACTIONIMAGE_SIZE = 40f;
        private const float IMAGE_OFFSET = 12f;
        private const float MARGIN_AS_OFFSET = 24f;
        private const float HEADERPANEL_SIZE = 64f;
        private const float FILENAME_HEIGHT = 32f;
        private const float NOT_DOWNLOADABLE_HEIGHT = 14f;
        private const float FINGERPRINT_HEIGHT = 28f;
        private const float FINGERPRINT_OFFSET = 8f;
        private const float BOTTOM_MARGIN = 12f;
        private const float FILENAME_OFFSET = 18f;
        /// <summary>
        /// Y position of every breadcrumb segment and of the collapsed current segment in
        /// ResizePathLayout.
        /// </summary>
        private const int BOTTOM_FILENAMELINE = 31;

        //Factors applied for non-squared sizes or positions
        private const int BPLH_HEIGHT = 92;
        /// <summary>
        /// Width of the size column; the header label and each row's SizeLabel are placed this far,
        /// plus margins, from the right edge.
        /// </summary>
        private const float FILESIZE_WIDTH = 128f;
        /// <summary>
        /// OPEN, CANCEL and ACTION X values are offsets back from the right edge of the row, not
        /// from its left edge.
        /// </summary>
        private const float OPEN_X_POS = 56f;
        private const float OPEN_Y_POS = 14f;
        private const float CANCEL_X_POS = 56f;
        private const float CANCEL_Y_POS = 14f;
        private const float COPYFINGERPRINT_X_POS = 72f;
        private const float ACTION_X_POS = 100f;
        private const float ACTION_Y_POS = 12f;

        /// <summary>
        /// True while rows show checkboxes instead of download actions. Set it only through
        /// SetSelectionVisible, so existing rows are updated too; layout reads it to shift the icon
        /// and name columns right.
        /// </summary>
        public bool SelectionMode { get; set; }
        public AttachmentBrowser()
        {
            InitializeComponent();
            // The DPI is read from a temporary Graphics of this control. Dividing by 144 makes 144
            // DPI the unscaled size, so 192 DPI gives a factor of about 1.33.
            Graphics g = this.CreateGraphics();
            factX = g.DpiX / 144;
            factY = g.DpiY / 144;
            g.Dispose();
            // The breadcrumb starts with a single root segment, which has a null entry; opening it
            // calls OpenDirEntry(null, segment) and shows fileStructure.
            EntryPathSegment eps = new EntryPathSegment(null);
            eps.OpenDirEntry += OpenDirEntry;
            CurrentPathLayout.Controls.Add(eps);
            // Starts outside selection mode, which hides the SelectAll checkbox.
            SetSelectionVisible(false);
        }

        /// <summary>
        /// Replaces every row with new ones for entries and lays them out again. The entries array
        /// must not be null, and it is sorted in place, so the caller's array order changes.
        /// </summary>
        public void SetAttachments(FileEntry[] entries)
        {
            // The old rows are disposed before Clear; the list is copied first because disposing a
            // child removes it from the collection being walked.
            foreach (Control row in FileTreePanel.Controls.Cast<Control>().ToList())
                row.Dispose();
            FileTreePanel.Controls.Clear();
            // Directories come before files; within each group names are compared after
            // upper-casing. For example, "b.txt", "A" (a dir) and "a.txt" become A, a.txt, b.txt.
            Array.Sort(entries, (a, b) => {
                if (a.isdir && !b.isdir)
                {
                    return -1;
                }
                else if (b.isdir && !a.isdir)
                {
                    return 1;
                }
                else
                {
                    return a.name.ToUpper().CompareTo(b.name.ToUpper());
                }
            });
            foreach (FileEntry entry in entries)
            {
                BlueFilesEntry bfe = new BlueFilesEntry(entry);
                // New rows take their download or select state from the current mode, so a refresh
                // during selection mode keeps checkboxes.
                bfe.CanDownload = !SelectionMode;
                bfe.CanBeSelected = SelectionMode;
                // A folder row has no breadcrumb segment, so the null segment makes OpenDirEntry
                // rebuild the whole path.
                bfe.OpenDirEntry += (dirEntry) => OpenDirEntry(dirEntry, null);
                bfe.DownloadEntry += DownloadEntry;
                bfe.SelectChanged += SelectionChanged;
                // A cancelled download shrinks the row back to its normal height, so the whole
                // tree is laid out again.
                bfe.Cancelled += () => AttachmentView_Resize(null, null);
                FileTreePanel.Controls.Add(bfe);
            }
            AttachmentView_Resize(null, null);
        }

        /// <summary>
        /// Shows a directory (null means the root) and updates the breadcrumb. If eps is null, the
        /// breadcrumb is rebuilt from entry's parent chain; if eps is given, it is the clicked
        /// segment and every control after it is dropped.
        /// </summary>
        private void OpenDirEntry(FileEntry entry, EntryPathSegment eps)
        {
            BackupCurrentEntry = null;
            // Focus is moved away before clearing SearchTxt so that the TextChanged handler sees
            // the box unfocused and returns; otherwise clearing the text would run the search
            // restore again.
            FileTreePanel.Focus();
            SearchTxt.Text = "";
            SelectAll.Checked = false;

            if (entry == null)
            {
                SetAttachments(fileStructure);
            }
            else
            {
                SetAttachments(entry.children);
            }

            // A null eps means the open came from a row, a search restore or the constructor path,
            // so the breadcrumb is rebuilt instead of truncated.
            if (eps == null)
            {
                //Update path layout
                foreach (EntryPathSegment entryPath in CurrentPathLayout.Controls.OfType<EntryPathSegment>().ToList())
                {
                    CurrentPathLayout.Controls.Remove(entryPath);
                    entryPath.Dispose();
                }

                // Each ancestor is inserted at child index 1, just after FolderStack, so the one
                // added last ends up first. For C inside B inside A, the order becomes
                // FolderStack, root, A, B, C.
                FileEntry fe = entry;
                while (fe != null)
                {
                    EntryPathSegment pathEntry = new EntryPathSegment(fe);
                    pathEntry.OpenDirEntry += OpenDirEntry;
                    CurrentPathLayout.Controls.Add(pathEntry);
                    CurrentPathLayout.Controls.SetChildIndex(pathEntry, 1);
                    fe = fe.parent;
                }

                // The root segment is added last so it lands at index 1, ahead of all directory
                // segments.
                EntryPathSegment eps0 = new EntryPathSegment(null);
                eps0.OpenDirEntry += OpenDirEntry;
                CurrentPathLayout.Controls.Add(eps0);
                CurrentPathLayout.Controls.SetChildIndex(eps0, 1);
            }
            else
            {
                //Update path layout
                int index = CurrentPathLayout.Controls.IndexOf(eps);
                // Truncating after the clicked segment works because segments are ordered
                // root-to-leaf; the removed segments are taken out of the layout only.
                while (CurrentPathLayout.Controls.Count > index + 1)
                {
                    CurrentPathLayout.Controls.RemoveAt(index + 1);
                }
            }
            AttachmentView_Resize(null, null);
        }


        /// <summary>
        /// Lays out the whole control top to bottom: logo bar, breadcrumb, search bar, file tree
        /// filling the space, and the bottom button bar. It does nothing until the control has a
        /// parent.
        /// </summary>
        public void AttachmentView_Resize(object sender, EventArgs e)
        {
            if (Parent == null)
            {
                return;
            }
            AttachmentView.Size = new Size(Width, Height);
            // The bottom bar is placed first because the file tree's height below is measured up
            // to its Top. Only one of ButtonLayout or NextcloudActions is positioned, and both are
            // centered and BOTTOM_MARGIN above the bottom.
            if (ButtonLayout.Visible)
            {
                ButtonLayout.Location = new Point((Width - ButtonLayout.Width) / 2, Height - ButtonLayout.Height - (int)(BOTTOM_MARGIN * factY));
            }
            else
            {
                NextcloudActions.Location = new Point((Width - NextcloudActions.Width) / 2, Height - NextcloudActions.Height - (int)(BOTTOM_MARGIN * factY));
            }
            LogoPanel.Size = new Size(Width, (int)(BPLH_HEIGHT * factY));
            LogoPanel.Location = new Point(0, 0);
            AttIcon.Size = new Size((int)(BPLH_FOLDERIMAGE_SIZE * factX), (int)(BPLH_FOLDERIMAGE_SIZE * factY));
            // Icon and label are centered together as one unit: the left edge is half of the width
            // left over after both widths.
            AttIcon.Location = new Point((LogoPanel.Width - (AttIcon.Width + AttachmentLabel.Width)) / 2, (LogoPanel.Height - AttIcon.Height) / 2);
            AttachmentLabel.Location = new Point(AttIcon.Right, AttIcon.Top);

            CurrentPathLayout.Size = new Size(Width, CurrentPathLayout.Height);
            CurrentPathLayout.Location = new Point(0, LogoPanel.Bottom);
            FolderStack.Size = new Size((int)(FOLDERIMAGE_SIZE * factX), (int)(FOLDERIMAGE_SIZE * factY));
            FolderStack.Location = new Point((int)(IMAGE_OFFSET * 2 * factX), (int)(IMAGE_OFFSET * 2 * factY));

            SearchLayout.Size = new Size(Width, (int)(BPLH_HEIGHT * factY));
            SearchLayout.Location = new Point(0, CurrentPathLayout.Bottom);

            FileTreeLayout.Size = new Size(Width, (ButtonLayout.Visible ? ButtonLayout.Top : NextcloudActions.Top) - SearchLayout.Bottom);
            FileTreeLayout.Location = new Point(0, SearchLayout.Bottom);

            FileTreeHeaderLayout.Size = new Size(Width, (int)(HEADERPANEL_SIZE * factY));
            FileTreeHeaderLayout.Location = new Point(0, 0);

            HeaderSeparator.Size = new Size(this.Size.Width - (int)(MARGIN_AS_OFFSET * factX), 1);
            HeaderSeparator.Location = new Point((int)(IMAGE_OFFSET * factX), FileTreeHeaderLayout.Bottom);

            AttHeaderTypeIcon.MinimumSize = new Size((int)(FILEIMAGE_SIZE * factX), (int)(FILEIMAGE_SIZE * factY));
            AttHeaderTypeIcon.MaximumSize = new Size((int)(FILEIMAGE_SIZE * factX), (int)(FILEIMAGE_SIZE * factY));
            AttHeaderTypeIcon.Size = new Size((int)(FILEIMAGE_SIZE * factX), (int)(FILEIMAGE_SIZE * factY));
            // In selection mode every column moves right by MARGIN_AS_OFFSET + FILEIMAGE_SIZE to
            // leave room for the checkbox. At factor 1, the icon moves from x 12 to 76 and the
            // name label from 64 to 128.
            if (SelectionMode)
            {
                AttHeaderTypeIcon.Location = new Point((int)((IMAGE_OFFSET + MARGIN_AS_OFFSET + FILEIMAGE_SIZE) * factX), (int)(IMAGE_OFFSET * factY));
                FilenameHeaderLabel.Location = new Point((int)((IMAGE_OFFSET * 2 + MARGIN_AS_OFFSET + FILEIMAGE_SIZE * 2) * factX), (int)(FILENAME_OFFSET * factY));
                // Without the action button column, the size label sits 140 px (128 + 12) from the
                // right edge in selection mode, against 204 px (12 + 24 + 40 + 128) otherwise.
                FileSizeHeaderLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)((FILESIZE_WIDTH + IMAGE_OFFSET) * factX), (int)(FILENAME_OFFSET * factY));
            }
            else
            {
                AttHeaderTypeIcon.Location = new Point((int)(IMAGE_OFFSET * factX), (int)(IMAGE_OFFSET * factY));
                FilenameHeaderLabel.Location = new Point((int)((IMAGE_OFFSET + FILEIMAGE_SIZE + IMAGE_OFFSET) * factX), (int)(FILENAME_OFFSET * factY));
                FileSizeHeaderLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)((IMAGE_OFFSET + MARGIN_AS_OFFSET + ACTIONIMAGE_SIZE + FILESIZE_WIDTH) * factX), (int)(FILENAME_OFFSET * factY));
            }
            if (FileTreePanel.Visible)
            {
                // Row widths and name widths are taken from the header just positioned, so the
                // tree must be laid out after the header.
                ResizeFileTree();
            }
            ResizePathLayout();
        }


        /// <summary>
        /// Stacks rows under the header separator, each at the running total of the heights above
        /// it, and positions every sub-control of each row. NameLabel width spans from
        /// FilenameHeaderLabel to FileSizeHeaderLabel, so the header labels must already be
        /// positioned.
        /// </summary>
        public void ResizeFileTree()
        {
            FileTreePanel.Size = new Size(this.Size.Width, FileTreeLayout.Height - HeaderSeparator.Bottom);
            FileTreePanel.Location = new Point(0, HeaderSeparator.Bottom);
            int AccHeight = 0;

            foreach (Control ctrl in FileTreePanel.Controls)
            {
                BlueFilesEntry bfe = ctrl as BlueFilesEntry;
                if (ctrl != null)
                {
                    // Extra height per row: 34 when a fingerprint line is shown, plus 24 when the
                    // entry is not downloadable.
                    int FingerPrintOffset = bfe.Entry.hash != null ? 34 : 0;
                    if (!bfe.Entry.downloadable)
                    {
                        FingerPrintOffset += 24;
                    }
                    // The base height is 80 while downloading and 65 otherwise, plus the extra
                    // height. A hashed, downloadable, idle entry gets 65 + 34 = 99, scaled by
                    // factY.
                    bfe.Size = new Size(FileTreeHeaderLayout.Width, (int)(((bfe.Entry.downloading ? 80 : 65) + FingerPrintOffset) * factY));
                    bfe.Location = new Point(0, AccHeight);
                    bfe.EntryPanel.Size = new Size(FileTreeHeaderLayout.Width, (int)((HEADERPANEL_SIZE + FingerPrintOffset) * factY));
                    bfe.EntryPanel.Location = new Point(0, 0);
                    bfe.UpdateDownloading();
                    bfe.Separator.Size = new Size(FileTreeHeaderLayout.Width - (int)(MARGIN_AS_OFFSET * factX), 1);
                    // The separator sits one unit above the row bottom (79 or 64 plus the same
                    // offset), so it is the row's last pixel line.
                    bfe.Separator.Location = new Point((int)(IMAGE_OFFSET * factX), (int)(((bfe.Entry.downloading ? 79 : 64) + FingerPrintOffset) * factY));

                    bfe.SelectCB.Location = new Point((int)(IMAGE_OFFSET * factX), (int)(IMAGE_OFFSET * factY));
                    bfe.Icon.Size = new Size((int)(FILEIMAGE_SIZE * factX), (int)(FILEIMAGE_SIZE * factY));
                    if (SelectionMode)
                    {
                        bfe.Icon.Location = new Point((int)((IMAGE_OFFSET + MARGIN_AS_OFFSET + FILEIMAGE_SIZE) * factX), (int)(IMAGE_OFFSET * factY));
                    }
                    else
                    {
                        bfe.Icon.Location = new Point((int)(IMAGE_OFFSET * factX), (int)(IMAGE_OFFSET * factY));
                    }

                    bfe.NameLabel.Size = new Size(FileSizeHeaderLabel.Left - FilenameHeaderLabel.Left, (int)(FILENAME_HEIGHT * factY));
                    if (SelectionMode)
                    {
                        bfe.NameLabel.Location = new Point((int)((IMAGE_OFFSET * 2 + MARGIN_AS_OFFSET + FILEIMAGE_SIZE * 2) * factX), (int)(FILENAME_OFFSET * factY));
                    }
                    else
                    {
                        bfe.NameLabel.Location = new Point((int)((IMAGE_OFFSET + FILEIMAGE_SIZE + IMAGE_OFFSET) * factX), (int)(FILENAME_OFFSET * factY));
                    }
                    // ShaBottom is the Y where the fingerprint line starts: below the
                    // not-downloadable notice if there is one, otherwise FINGERPRINT_OFFSET below
                    // the name.
                    int ShaBottom = 0;
                    if (!bfe.Entry.downloadable)
                    {
                        bfe.NotDownloadable.Location = new Point((int)(IMAGE_OFFSET * factX), bfe.NameLabel.Location.Y + bfe.NameLabel.Height + (int)(FINGERPRINT_OFFSET * factY));
                        bfe.NotDownloadable.Size = new Size(bfe.EntryPanel.Width - bfe.FingerprintPanel.Location.X, (int)(NOT_DOWNLOADABLE_HEIGHT * factY));
                        ShaBottom = bfe.NotDownloadable.Location.Y + bfe.NotDownloadable.Size.Height;
                    }
                    else
                    {
                        ShaBottom = bfe.NameLabel.Location.Y + bfe.NameLabel.Height + (int)(FINGERPRINT_OFFSET * factY);
                    }

                    if (bfe.Entry.hash != null)
                    {
                        bfe.FingerprintPanel.Location = new Point((int)(IMAGE_OFFSET * factX), ShaBottom);
                        bfe.FingerprintPanel.Size = new Size(bfe.EntryPanel.Width - bfe.FingerprintPanel.Location.X, (int)(FINGERPRINT_HEIGHT * factY));
                        // The copy button is right-aligned, COPYFINGERPRINT_X_POS in from the
                        // panel edge, and the fingerprint text fills the space between the SHA
                        // label and that button.
                        bfe.copyFingerprint.Location = new Point(bfe.FingerprintPanel.Width - bfe.copyFingerprint.Width - (int)(COPYFINGERPRINT_X_POS * factX), 0);
                        bfe.Fingerprint.Location = new Point(bfe.SHALabel.Width, 0);
                        bfe.Fingerprint.Size = new Size(bfe.FingerprintPanel.Width - bfe.copyFingerprint.Width - (int)(COPYFINGERPRINT_X_POS * factX) - bfe.SHALabel.Width, bfe.FingerprintPanel.Height);
                    }

                    bfe.SizeLabel.Size = new Size((int)(FILESIZE_WIDTH * factX), (int)(FILENAME_HEIGHT * factY));
                    if (SelectionMode)
                    {
                        bfe.SizeLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)((FILESIZE_WIDTH + IMAGE_OFFSET) * factX), (int)(FILENAME_OFFSET * factY));
                    }
                    else
                    {
                        bfe.SizeLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)((IMAGE_OFFSET + MARGIN_AS_OFFSET + ACTIONIMAGE_SIZE + FILESIZE_WIDTH) * factX), (int)(FILENAME_OFFSET * factY));
                    }

                    bfe.ActionBtn.Size = new Size((int)(ACTIONIMAGE_SIZE * factX), (int)(ACTIONIMAGE_SIZE * factY));
                    bfe.ActionBtn.Location = new Point(FileTreeHeaderLayout.Width - (int)(ACTION_X_POS * factX), (int)(ACTION_Y_POS * factY));

                    // Open and cancel images are positioned only outside selection mode; in
                    // selection mode they keep their last positions.
                    if (!SelectionMode)
                    {
                        bfe.OpenImage.Location = new Point(FileTreeHeaderLayout.Width - (int)(OPEN_X_POS * factX), (int)(OPEN_Y_POS * factY));
                        bfe.CancelBtn.Location = new Point(FileTreeHeaderLayout.Width - (int)(CANCEL_X_POS * factX), (int)(CANCEL_Y_POS * factY));
                    }
                    AccHeight += bfe.Height;
                }
            }
        }

        /// <summary>
        /// Places breadcrumb segments left to right from a 2 × IMAGE_OFFSET start. If they are
        /// wider than the control, only FolderStack and the last (current) segment stay visible. At
        /// factor 1, with a start of 24 and segments 100, 150 and 200 wide, the total is 474, so a
        /// 400-wide control collapses.
        /// </summary>
        private void ResizePathLayout()
        {
            int AccWidth = (int)(IMAGE_OFFSET * 2 * factX);
            foreach (Control c in CurrentPathLayout.Controls)
            {
                // FolderStack stays where AttachmentView_Resize put it and is not counted in the
                // width.
                if (c != FolderStack)
                {
                    c.Location = new Point(AccWidth, (int)(BOTTOM_FILENAMELINE * factY));
                    AccWidth += c.Width;
                }
            }

            //If all button does not fit in BrowserPanel, hide some of them and lay out a breadCrumb
            if (AccWidth > this.Width)
            {
                foreach (Control ctrl in CurrentPathLayout.Controls)
                {
                    ctrl.Visible = false;
                }
                FolderStack.Visible = true;
                // The last child is the deepest segment, which is the current directory, because
                // segments are kept in root-to-leaf order after FolderStack.
                CurrentPathLayout.Controls[CurrentPathLayout.Controls.Count - 1].Visible = true;
                CurrentPathLayout.Controls[CurrentPathLayout.Controls.Count - 1].Location = new Point(FolderStack.Right, (int)(BOTTOM_FILENAMELINE * factY));
            }
            else
            {
                foreach (Control ctrl in CurrentPathLayout.Controls)
                {
                    ctrl.Visible = true;
                }
                FolderStack.Visible = false;
            }
        }

        /// <summary>
        /// Switches between download mode and selection mode for existing rows; it does not lay
        /// anything out again, so callers run AttachmentView_Resize afterwards.
        /// </summary>
        private void SetSelectionVisible(bool v)
        {
            SelectionMode = v;
            SelectAll.Visible = v;
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                bfe.CanDownload = !v;
                bfe.CanBeSelected = v;
            }
        }

        /// <summary>
        /// Runs when a row's selection changes. SelectAll becomes checked only when every shown row
        /// is selected, including when there are no rows. NextcloudSelect is enabled when at least
        /// one row is selected.
        /// </summary>
        private void SelectionChanged()
        {
            bool allselected = true;
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                if (!bfe.IsSelected())
                {
                    allselected = false;
                    break;
                }
            }
            SelectAll.Checked = allselected;
            NextcloudSelect.Enabled = FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(b => b.IsSelected()).Count() > 0;
        }

        /// <summary>
        /// Applies the checkbox's new state to every shown row, then enables NextcloudSelect from
        /// what the rows report.
        /// </summary>
        private void SelectAll_Click(object sender, EventArgs e)
        {
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                bfe.SetSelected(SelectAll.Checked);
            }
            NextcloudSelect.Enabled = FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(bfe => bfe.IsSelected()).Count() > 0;
        }

        /// <summary>
        /// Lists every breadcrumb segment except the current one in a popup under FolderStack.
        /// Choosing one opens it and drops the segments after it, just like clicking the segment.
        /// </summary>
        private void FolderStack_Click(object sender, EventArgs e)
        {
            ContextMenu menu = new ContextMenu();
            List<EntryPathSegment> epsList = CurrentPathLayout.Controls.OfType<EntryPathSegment>().ToList();
            epsList.Remove(epsList.Last());

            foreach (EntryPathSegment eps in epsList)
            {
                // Names are URL-unescaped and lose a trailing slash, so "My%20Docs/" shows as "My
                // Docs"; the root segment shows the Home resource text.
                MenuItem menuItem = new MenuItem(eps.Entry != null ? Uri.UnescapeDataString(eps.Entry.name).TrimEnd('/') : Resources.Home);
                menuItem.Click += (mi_s, mi_e) =>
                {
                    OpenDirEntry(eps.Entry, eps);

                };
                menu.MenuItems.Add(menuItem);
            }
            menu.Show(FolderStack, new Point(0, FolderStack.Height));
        }

        //NEXTCLOUD FEATURES SPECIFIC
        private void DlAll_Click(object sender, EventArgs e)
        {
            DownloadAll?.Invoke();
        }

        /// <summary>
        /// Enters selection mode: shows the prompt, hides Upload, shows Select disabled until a row
        /// is picked, and clears every selection. Then it swaps the bottom bar and lays out again
        /// so the tree height and the shifted columns match.
        /// </summary>
        private void DownloadToNextcloud_Click(object sender, EventArgs e)
        {
            SelectFileToNextcloud.Visible = true;
            NextcloudUpload.Visible = false;
            NextcloudSelect.Visible = true;
            NextcloudSelect.Enabled = false;
            SelectAll.Checked = false;
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                bfe.SetSelected(false);
            }
            SetSelectionVisible(true);
            ButtonLayout.Visible = false;
            NextcloudActions.Visible = true;
            AttachmentView_Resize(null, null);
        }

        private void NextcloudCancel_Click(object sender, EventArgs e)
        {
            CancelNextcloud();
        }

        /// <summary>
        /// Leaves selection mode and restores the download bar; row selection flags are left as
        /// they are, and DownloadToNextcloud_Click clears them the next time.
        /// </summary>
        public void CancelNextcloud()
        {
            SetSelectionVisible(false);
            ButtonLayout.Visible = true;
            NextcloudActions.Visible = false;
            AttachmentView_Resize(null, null);
        }

        private void NextcloudSelect_Click(object sender, EventArgs e)
        {
            DisplayNextcloudBrowser?.Invoke();
        }

        /// <summary>
        /// Returns the entries of selected rows in display order. Only rows currently in
        /// FileTreePanel count, so during a search only matching entries can be returned.
        /// </summary>
        public List<FileEntry> GetSelectedAttachments()
        {
            List<FileEntry> entries = new List<FileEntry>();
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(bfe => bfe.IsSelected()).ToList())
            {
                entries.Add(bfe.Entry);
            }
            return entries;
        }

        private void SearchTxt_TextChanged(object sender, EventArgs e)
        {
            // Changes made while the box is unfocused, such as clearing it in OpenDirEntry, are
            // ignored.
            if (!SearchTxt.Focused)
            {
                return;
            }
            if (SearchTxt.Text.Length > 0)
            {
                // The current directory is saved only on the first keystroke of a search, so
                // further typing does not replace it with an earlier result.
                if (BackupCurrentEntry == null)
                {
                    List<EntryPathSegment> epsList = CurrentPathLayout.Controls.OfType<EntryPathSegment>().ToList();
                    if (epsList.Count > 0)
                    {
                        BackupCurrentEntry = epsList.Last();
                    }
                }
                // Walks the whole tree from fileStructure breadth first and keeps every file or
                // directory whose name contains the text, ignoring case. Matches from all depths
                // are then shown as one flat list and the breadcrumb stays unchanged.
                Queue<FileEntry> bfeQueue = new Queue<FileEntry>(fileStructure);
                List<FileEntry> filteredFiles = new List<FileEntry>();
                while (bfeQueue.Count > 0)
                {
                    FileEntry entry = bfeQueue.Dequeue();
                    if (entry.name.IndexOf(SearchTxt.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        filteredFiles.Add(entry);
                    }
                    if (entry.isdir && entry.children != null)
                    {
                        foreach (FileEntry file in entry.children)
                        {
                            bfeQueue.Enqueue(file);
                        }
                    }
                }
                SetAttachments(filteredFiles.ToArray());
            }
            else
            {
                // Clearing the text reopens the saved directory and rebuilds the breadcrumb;
                // OpenDirEntry also resets BackupCurrentEntry.
                OpenDirEntry(BackupCurrentEntry.Entry, null);
            }
        }

        /// <summary>
        /// Both bottom actions stay disabled while any entry is downloading.
        /// </summary>
        internal void UpdateDownloadButtonState(bool hasDownloadingEntry)
        {
            DlAll.Enabled = !hasDownloadingEntry;
            DownloadToNextcloud.Enabled = !hasDownloadingEntry;
        }

        /// <summary>
        /// Hiding ButtonLayout makes AttachmentView_Resize place NextcloudActions instead and size
        /// the tree up to it; this method does not run that layout itself.
        /// </summary>
        internal void setCanDownloadAll(bool canDownloadAll)
        {
            ButtonLayout.Visible = canDownloadAll;
        }
    }
}
