/*
 * Lists a remote folder tree fetched through LorvoNoAPI calls. In file mode the user picks files
 * to hand to AddNextcloudEntries; in select-dir mode the user picks or creates a folder for
 * SaveToNextcloudFolder. Navigation goes through OpenDirEntry, which sets CurrentPath and calls
 * LoadFileStructure. That method runs the native call on a worker thread, parses the JSON into
 * FileStructure, then uses Invoke to rebuild the rows (SetFileList) and the breadcrumb
 * (SetCurrentPath) on the UI thread. The native handle in BFDllHandle is created on the first load
 * and reused by the search and create-folder calls. All layout is computed by hand in the resize
 * methods, scaled by factX and factY.
 */
using Newtonsoft.Json;
using OutlookAddinFromAPI.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    partial class NextcloudBrowser : UserControl
    {
        /// <summary>
        /// Path passed to the native calls, with "" as the root. SetCurrentPath and the breadcrumb
        /// rebuild always end it with '/', so CreateDirConfirm_Click can append a folder name
        /// directly.
        /// </summary>
        private string CurrentPath = "";
        /// <summary>
        /// Latest listing or search result. Worker threads write it; SetFileList reads it, through
        /// Invoke, on the UI thread.
        /// </summary>
        private FileEntry[] FileStructure;
        /// <summary>
        /// One-slot array, so BF_Init_Common can write the new handle into slot 0. IntPtr.Zero
        /// there means the handle has not been initialised yet.
        /// </summary>
        private IntPtr[] BFDllHandle = { IntPtr.Zero };
        private BlueFilesContext Context;
        private bool _selectDirMode;
        /// <summary>
        /// Host callbacks. Each is null-checked before it is invoked, so a host may leave any of
        /// them unset.
        /// </summary>
        public Action CloseBrowser;
        public Action CancelBrowser;
        public Action<List<FileEntry>> AddNextcloudEntries;
        public Action<FileEntry> SaveToNextcloudFolder;
        /// <summary>
        /// Breadcrumb segment that was current when a search began; clearing the search box reopens
        /// it. OpenDirEntry resets it to null.
        /// </summary>
        public EntryPathSegment BackupCurrentEntry;
        /// <summary>
        /// Incremented on every search keystroke. A delayed search runs only if no later keystroke
        /// has bumped it.
        /// </summary>
        int debounceCounter = 0;
        /// <summary>
        /// Scale relative to 144 DPI. At 96 DPI factX is about 0.667, so a design value of 24 *
        /// factX becomes 16 pixels.
        /// </summary>
        private float factX;
        private float factY;

        public NextcloudBrowser(BlueFilesContext Context, bool SelectDirMode = false)
        {
            InitializeComponent();
            this.Context = Context;

            // The graphics object is created only to read the screen DPI and is disposed right
            // away.
            Graphics graphics = this.CreateGraphics();
            factX = graphics.DpiX / 144;
            factY = graphics.DpiY / 144;
            graphics.Dispose();

            _selectDirMode = SelectDirMode;
            CreateDir.Visible = SelectDirMode;
            // The create-folder icons share the flow layout with the search box, so in select-dir
            // mode the box is pinned to a fixed, narrower size. At 144 DPI that is exactly 368x32
            // for the text and 432x60 for the border.
            if (CreateDir.Visible)
            {
                SearchTxt.MinimumSize = new Size((int)(368 * factX), (int)(32 * factY));
                SearchTxt.MaximumSize = new Size((int)(368 * factX), (int)(32 * factY));
                SearchTxtBorder.MinimumSize = new Size((int)(432 * factX), (int)(60 * factY));
                SearchTxtBorder.MaximumSize = new Size((int)(432 * factX), (int)(60 * factY));
            }
            // Select-all, Add and Close serve file picking only; Save here and Cancel serve folder
            // picking only.
            SelectAll.Visible = !_selectDirMode;
            SaveHere.Visible = _selectDirMode;
            Cancel.Visible = _selectDirMode;
            CloseBtn.Visible = !_selectDirMode;
            AddBtn.Visible = !_selectDirMode;
        }

        ~NextcloudBrowser()
        {
            // The native handle is released only if initialisation had stored one.
            if (BFDllHandle[0] != IntPtr.Zero)
            {
                LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
            }
        }

        /// <summary>
        /// Called from worker threads. It fetches the last native error in the current UI
        /// language's two-letter code and converts it from a UTF-16 pointer. It then shows the
        /// error on the UI thread and invokes both close callbacks, so the browser closes whichever
        /// mode the host wired up.
        /// </summary>
        private void ShowBFError()
        {
            IntPtr errorPtr = LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandle[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
            string error = Marshal.PtrToStringUni(errorPtr);
            this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(Properties.Resources.FollowingError + "\n " + error);
                CloseBrowser?.Invoke();
                CancelBrowser?.Invoke();
            }
            ));
        }

        /// <summary>
        /// The actual folder comes from CurrentPath, which callers set first; targetDir only drives
        /// the breadcrumb. The loader appears at once, and it is hidden again only on success,
        /// because on failure the browser closes instead.
        /// </summary>
        private void LoadFileStructure(FileEntry targetDir)
        {
            SetLoader(true);

            Thread loadStructThread = new Thread(() =>
            {
                // The handle is set up lazily: BF_Init_Common, then Context.CopySession. Both must
                // return 0, and any other value aborts the load through ShowBFError.
                if(BFDllHandle[0] == IntPtr.Zero)
                {
                    if(LorvoNoAPI.BF_Init_Common(BFDllHandle) != 0)
                    {
                        ShowBFError();
                        return;
                    }
                    else
                    {
                        if(Context.CopySession(BFDllHandle[0]) != 0)
                        {
                            ShowBFError();
                            return;
                        }
                    }
                }

                // A null result means the native call failed.
                string structure = LorvoNoAPI.BF_GetNextcloudFileStructure(BFDllHandle[0], CurrentPath, 1);
                if (structure == null)
                {
                    ShowBFError();
                    return;
                }

                try
                {
                    FileStructure = JsonConvert.DeserializeObject<FileEntry[]>(structure);
                }
                catch (JsonException)
                {
                    // Malformed JSON shows the NextcloudStructError message and closes the
                    // browser, like a native failure.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        MessageBox.Show(Properties.Resources.NextcloudStructError);
                        CloseBrowser?.Invoke();
                        CancelBrowser?.Invoke();
                    }
                    ));
                    return;
                }

                // The rows are replaced, so select-all is cleared first. SetLoader(false) comes
                // last because it reshows the panels and triggers a full resize.
                this.Invoke((MethodInvoker)(() =>
                {
                    SelectAll.Checked = false;
                    SetFileList();
                    SetCurrentPath(targetDir);
                    SetLoader(false);
                }
                ));
            });
            loadStructThread.Start();
        }

        private void SetCurrentPath(FileEntry targetDir)
        {
            // A null target means the root. Every segment that has an Entry is removed, and
            // segments with a null Entry stay.
            if(targetDir == null)
            {
                List<EntryPathSegment> toDeleteEntries = CurrentPathLayout.Controls.OfType<EntryPathSegment>().Where(c => c.Entry != null).ToList();
                foreach (Control epsControl in toDeleteEntries)
                {
                    CurrentPathLayout.Controls.Remove(epsControl);
                }
            }
            else
            {
                // Matches when targetDir is the Entry object of an existing segment, as when a
                // breadcrumb segment or a FolderStack menu item is used. The breadcrumb is then
                // cut back to that segment.
                List<EntryPathSegment> foundEntries = CurrentPathLayout.Controls.OfType<EntryPathSegment>().Where(eps => eps.Entry == targetDir).ToList();
                if (foundEntries.Count > 0)
                {
                    EntryPathSegment foundEps = foundEntries[0];
                    int foundEpsIndex = CurrentPathLayout.Controls.IndexOf(foundEps);
                    if (foundEpsIndex >= 0)
                    {
                        // Removes every segment that comes after the found one in the Controls
                        // order. FolderStack is a PictureBox, so OfType leaves it out.
                        List<EntryPathSegment> toDeleteEntries = CurrentPathLayout.Controls.OfType<EntryPathSegment>().Where(eps => CurrentPathLayout.Controls.IndexOf(eps) > foundEpsIndex).ToList();
                        foreach (Control epsControl in toDeleteEntries)
                        {
                            CurrentPathLayout.Controls.Remove(epsControl);
                        }
                    }
                }
                else
                {
                    foreach (Control epsControl in CurrentPathLayout.Controls.OfType<EntryPathSegment>().Where(c => c.Entry != null).ToList())
                    {
                        CurrentPathLayout.Controls.Remove(epsControl);
                    }

                    // Example: a fullpath of "Docs/Reports/" splits into "Docs", "Reports" and "".
                    // This gives segments "Docs/" (fullpath "Docs/") and "Reports/" (fullpath
                    // "Docs/Reports/"). Empty pieces, from a leading or trailing slash, are
                    // skipped.
                    string[] segments = targetDir.fullpath.Split('/');
                    string currentPath = "";
                    foreach (string segment in segments)
                    {
                        if (segment.Length > 0)
                        {
                            FileEntry fileEntry = new FileEntry()
                            {
                                isdir = true,
                                name = segment + '/',
                                fullpath = currentPath + segment + '/'
                            };
                            currentPath = fileEntry.fullpath;
                            EntryPathSegment eps = new EntryPathSegment(fileEntry);
                            eps.OpenDirEntry += OpenDirEntry;
                            CurrentPathLayout.Controls.Add(eps);
                        }
                    }
                    // CurrentPath becomes the rebuilt path, for example "Docs/Reports/".
                    CurrentPath = currentPath;
                }
            }
            ResizePathLayout();
        }

        private void SetFileList()
        {
            // The old rows are disposed explicitly, because Controls.Clear only detaches them.
            foreach (Control row in FileTreePanel.Controls.Cast<Control>().ToList())
                row.Dispose();
            FileTreePanel.Controls.Clear();
            // An empty listing shows the NoFileLayout placeholder in place of the rows.
            if(FileStructure.Length == 0)
            {
                NoFileLayout.Visible = true;
                FileTreePanel.Visible = false;
            }
            else
            {
                // Sorts in place: folders first, then by name compared in upper case. Example:
                // "b.txt", "Zed/" (a folder) and "A.doc" end up as "Zed/", "A.doc", "b.txt".
                Array.Sort(FileStructure, (a, b) =>
                {
                    if (a.isdir && !b.isdir) return -1;
                    else if (!a.isdir && b.isdir) return 1;
                    return a.name.ToUpper().CompareTo(b.name.ToUpper());
                });

                foreach (FileEntry entry in FileStructure)
                {
                    BlueFilesEntry bfe = new BlueFilesEntry(entry);
                    bfe.CanDownload = false;
                    // In select-dir mode rows can only be opened, not selected.
                    bfe.CanBeSelected = !_selectDirMode;
                    // A null segment makes OpenDirEntry take the path from the entry's own
                    // fullpath.
                    bfe.OpenDirEntry += (openedEntry) => OpenDirEntry(openedEntry, null);
                    bfe.SelectChanged += SelectionChanged;
                    FileTreePanel.Controls.Add(bfe);
                }
                NoFileLayout.Visible = false;
                FileTreePanel.Visible = true;
            }
            ResizeFileTree();
        }

        private void OpenDirEntry(FileEntry entry, EntryPathSegment eps)
        {
            // Clearing SearchTxt raises TextChanged. That handler ignores changes unless the box
            // has focus, so focus moves away first and no search or restore is triggered. Entries
            // that are not folders are ignored.
            FileTreePanel.Focus();
            SearchTxt.Text = "";
            BackupCurrentEntry = null;
            SelectAll.Checked = false;
            if (entry == null || entry.isdir)
            {
                if (entry == null)
                {
                    CurrentPath = "";
                }
                else if (eps == null)
                {
                    CurrentPath = entry.fullpath;
                }
                else
                {
                    // A breadcrumb click rebuilds the path by joining segment names up to the
                    // clicked one. Example: for segments "Docs/", "Reports/", "Q1/", clicking
                    // "Reports/" gives "Docs/Reports/". If the segment is no longer in the
                    // breadcrumb, nothing loads.
                    string temp = "";
                    bool foundEps = false;
                    foreach (EntryPathSegment seg in CurrentPathLayout.Controls.OfType<EntryPathSegment>().Where(c => c.Entry != null).ToList())
                    {
                        temp += seg.Entry.name;
                        if(seg == eps)
                        {
                            foundEps = true;
                            break;
                        }
                    }
                    if (!foundEps) return;
                    CurrentPath = temp;
                }
                LoadFileStructure(entry);
            }
        }

        /// <summary>
        /// The loader and the content panels are mutually exclusive. Visibility changes the layout,
        /// so a full resize is forced.
        /// </summary>
        public void SetLoader(bool set)
        {
            ProgressLoader.Visible = set;
            FileTreeLayout.Visible = !set;
            SearchLayout.Visible = !set;
            CurrentPathLayout.Visible = !set;
            ButtonLayout.Visible = !set;
            NextcloudBrowser_Resize(null, null);
        }

        /// <summary>
        /// Stacks bands of fixed height from the top: logo, path and search are each 92 scaled
        /// units. The button row sits 12 units above the bottom, and the tree fills the gap.
        /// Example: with factY 1, Height 800 and a button row 50 high, the buttons go at y 738,
        /// search ends at 276, and the tree is 462 high.
        /// </summary>
        private void NextcloudBrowser_Resize(object sender, EventArgs e)
        {
            if (Parent == null && _selectDirMode) return; // Quick fix to prevent size being altered before addin is loaded

            NextcloudBrowserPanel.Size = new Size(Width, Height);
            NextcloudBrowserPanel.Location = new Point(0, 0);

            // Shifting right by one halves the value, so the loader is centred.
            ProgressLoader.Location = new Point((Width - ProgressLoader.Width) >> 1, (Height - ProgressLoader.Height) >> 1);

            ButtonLayout.Location = new Point((Width - ButtonLayout.Width) / 2, Height - ButtonLayout.Height - (int)(12 * factY));

            LogoPanel.Size = new Size(Width, (int)(92 * factY));
            LogoPanel.Location = new Point(0, 0);
            NextcloudIcon.Size = new Size((int)(132 * factX), (int)(60 * factY));
            // The icon and label are centred together as one group.
            NextcloudIcon.Location = new Point((LogoPanel.Width - (NextcloudIcon.Width + NexcloudLabel.Width)) / 2, (LogoPanel.Height - NextcloudIcon.Height) / 2);
            NexcloudLabel.Location = new Point(NextcloudIcon.Right, NextcloudIcon.Top);

            CurrentPathLayout.Size = new Size(Width, (int)(92 * factY));
            CurrentPathLayout.Location = new Point(0, LogoPanel.Bottom);
            FolderStack.Size = new Size((int)(40 * factX), (int)(40 * factY));
            FolderStack.Location = new Point((int)(24 * factX), (int)(24 * factY));
            SearchLayout.Size = new Size(Width, (int)(92 * factY));
            SearchLayout.Location = new Point(0, CurrentPathLayout.Bottom);

            FileTreeLayout.Size = new Size(Width, ButtonLayout.Top - SearchLayout.Bottom);
            FileTreeLayout.Location = new Point(0, SearchLayout.Bottom);
            FileTreeHeaderLayout.Size = new Size(Width, (int)(64 * factY));
            FileTreeHeaderLayout.Location = new Point(0, 0);
            HeaderSeparator.Size = new Size(Width - (int)(24 * factX), 1);
            HeaderSeparator.Location = new Point((int)(12 * factX), FileTreeHeaderLayout.Bottom);
            // The size column starts 128 units from the right edge; names start 128 units from the
            // left. ResizeFileTree lines its row labels up with both.
            FileSizeHeaderLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)(128 * factX), (int)(15 * factY));
            FilenameHeaderLabel.Location = new Point((int)(128 * factX), (int)(15 * factY));
            NoFileLayout.Size = new Size(Width, (int)(80 * factY));
            NoFileLayout.Location = new Point(0, HeaderSeparator.Bottom);

            GrayLine1.MaximumSize = new Size(Width - (int)(48 * factX), 1);
            GrayLine1.Size = new Size(Width - (int)(48 * factX), 1);
            // Only the horizontal position is recomputed; each line keeps its own Top.
            GrayLine1.Location = new Point((Width - GrayLine1.Width) / 2, GrayLine1.Top);
            GrayLine2.MaximumSize = new Size(Width - (int)(48 * factX), 1);
            GrayLine2.Size = new Size(Width - (int)(48 * factX), 1);
            GrayLine2.Location = new Point((Width - GrayLine2.Width) / 2, GrayLine2.Top);

            if (FileTreePanel.Visible)
            {
                ResizeFileTree();
            }
            ResizePathLayout();
        }

        /// <summary>
        /// Rows are placed by hand, stacked by their running height. Each row is 65 units: a
        /// 64-unit panel plus a 1-pixel separator. With factY 1 the third row sits at y 130. The
        /// per-row action button is always hidden in this browser.
        /// </summary>
        private void ResizeFileTree()
        {

            FileTreePanel.Size = new Size(this.Size.Width, FileTreeLayout.Height - HeaderSeparator.Bottom);
            FileTreePanel.Location = new Point(0, HeaderSeparator.Bottom);

            int height = 0;
            foreach (Control item in FileTreePanel.Controls)
            {
                if(item is BlueFilesEntry bfe)
                {
                    bfe.Size = new Size(FileTreeHeaderLayout.Width, (int)(65 * factY));
                    bfe.Location = new Point(0, height);

                    bfe.EntryPanel.Size = new Size(FileTreeHeaderLayout.Width, (int)(64 * factY));
                    bfe.EntryPanel.Location = new Point(0, 0);
                    bfe.Separator.Size = new Size(FileTreeHeaderLayout.Width - (int)(24 * factX), 1);
                    bfe.Separator.Location = new Point((int)(12 * factX), bfe.EntryPanel.Bottom);

                    bfe.SelectCB.Location = new Point((int)(12 * factX), (int)(12 * factY));
                    bfe.Icon.Location = new Point((int)(76 * factX), (int)(12 * factY));
                    bfe.NameLabel.Size = new Size(FileSizeHeaderLabel.Left - FilenameHeaderLabel.Left, (int)(32 * factY));
                    bfe.NameLabel.Location = new Point((int)(128 * factX), (int)(18 * factY));
                    bfe.SizeLabel.Size = new Size((int)(128 * factX), (int)(32 * factY));
                    bfe.SizeLabel.Location = new Point(FileTreeHeaderLayout.Width - (int)(128 * factX), (int)(18 * factY));

                    bfe.ActionBtn.Visible = false;

                    height += bfe.Height;
                }
            }
        }

        private void ResizePathLayout()
        {
            // Places each breadcrumb control left to right from 24 units in, skipping FolderStack,
            // and sums their widths.
            int width = (int)(24 * factX);
            foreach (Control control in CurrentPathLayout.Controls)
            {
                if (control != FolderStack)
                {
                    control.Location = new Point(width, (int)(31 * factY));
                    width += control.Width;
                }
            }

            // When the breadcrumb is wider than the control, everything is hidden except
            // FolderStack and the last control, which is drawn right after it. The hidden levels
            // stay reachable through the FolderStack menu.
            if (width > Width)
            {
                foreach (Control control in CurrentPathLayout.Controls)
                {
                    control.Visible = false;
                }
                FolderStack.Visible = true;
                CurrentPathLayout.Controls[CurrentPathLayout.Controls.Count - 1].Visible = true;
                CurrentPathLayout.Controls[CurrentPathLayout.Controls.Count - 1].Location = new Point(FolderStack.Right, (int)(31 * factY));
            }
            else
            {
                foreach (Control control in CurrentPathLayout.Controls)
                {
                    control.Visible = true;
                }
                FolderStack.Visible = false;
            }
        }

        private void NextcloudBrowser_Load(object sender, EventArgs e)
        {
            // The first load is at the root, with CurrentPath still "".
            LoadFileStructure(null);
        }

        private void FolderStack_Click(object sender, EventArgs e)
        {
            // Builds a menu of every breadcrumb segment except the last one, which stays visible.
            // Names are URL-unescaped and lose their trailing '/', so "My%20Docs/" is shown as "My
            // Docs"; a segment with a null Entry is shown as "Accueil".
            ContextMenu contextMenu = new ContextMenu();
            List<EntryPathSegment> entries = CurrentPathLayout.Controls.OfType<EntryPathSegment>().ToList();
            entries.Remove(entries.Last());
            foreach (EntryPathSegment eps in entries)
            {
                MenuItem menuItem = new MenuItem(eps.Entry != null ? Uri.UnescapeDataString(eps.Entry.name).TrimEnd('/') : "Accueil");
                // Passing the segment makes OpenDirEntry rebuild the path from the breadcrumb.
                menuItem.Click += (mi_s, mi_e) => OpenDirEntry(eps.Entry, eps);
                contextMenu.MenuItems.Add(menuItem);
            }
            contextMenu.Show(FolderStack, new Point(0, FolderStack.Height));
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            // Applies the checkbox's new state to every row; Add is then enabled when at least one
            // row is selected.
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                bfe.SetSelected(SelectAll.Checked);
            }
            AddBtn.Enabled = FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(b => b.IsSelected()).Count() > 0;
        }

        private void SelectionChanged()
        {
            // Select-all is checked only when every row is selected. With no rows the loop never
            // runs, so it ends checked.
            bool set = true;
            foreach (BlueFilesEntry bfe in FileTreePanel.Controls.OfType<BlueFilesEntry>().ToList())
            {
                if (!bfe.IsSelected())
                {
                    set = false;
                    break;
                }
            }
            SelectAll.Checked = set;
            AddBtn.Enabled = FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(b => b.IsSelected()).Count() > 0;
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            CloseBrowser?.Invoke();
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            // This query is lazy. The ToList below takes a snapshot before SetSelected(false)
            // changes which rows match.
            IEnumerable<BlueFilesEntry> selectedEntries = FileTreePanel.Controls.OfType<BlueFilesEntry>().Where(bfe => bfe.IsSelected());
            if(selectedEntries.Count() > 0)
            {
                List<FileEntry> entries = new List<FileEntry>();
                foreach (BlueFilesEntry bfe in selectedEntries.ToList())
                {
                    // Each selected entry is copied and tagged SRC_NEXTCLOUD before it goes to the
                    // host; the rows are then deselected.
                    FileEntry entry = new FileEntry(bfe.Entry);
                    entry.source = FileEntry.FileSource.SRC_NEXTCLOUD;
                    entries.Add(entry);
                    bfe.SetSelected(false);
                }
                AddNextcloudEntries?.Invoke(entries);
                SelectAll.Checked = false;
            }
        }

        private void SaveHere_Click(object sender, EventArgs e)
        {
            // The last breadcrumb segment is the current folder. At the root this may be a segment
            // whose Entry is null.
            EntryPathSegment currentFolderEPS = CurrentPathLayout.Controls.OfType<EntryPathSegment>().Last();
            SaveToNextcloudFolder?.Invoke(currentFolderEPS.Entry);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            CancelBrowser?.Invoke();
        }

        private void SearchTxt_TextChanged(object sender, EventArgs e)
        {
            // Text set from code while the box has no focus is ignored.
            if (!SearchTxt.Focused) return;
            if (SearchTxt.Text.Length > 0)
            {
                // The folder shown before a search is saved at its first keystroke, so clearing the
                // box can return there.
                if(BackupCurrentEntry == null)
                {
                    List<EntryPathSegment> epsList = CurrentPathLayout.Controls.OfType<EntryPathSegment>().ToList();
                    if(epsList.Count > 0)
                    {
                        BackupCurrentEntry = epsList.Last();
                    }
                }

                // Debounce: typing "abc" quickly raises the counter to 1, 2 and 3. After 500 ms
                // only the continuation holding 3 still matches, so only one search, for the full
                // text, runs.
                int current = Interlocked.Increment(ref debounceCounter);

                Task.Delay(500).ContinueWith(task =>
                {
                    if (current == debounceCounter)
                    {
                        // The text is read when the delay ends, so the latest value is searched.
                        string searchText = SearchTxt.Text;
                        // Run actual search
                        Thread searchThread = new Thread(() =>
                        {
                            // Uses the handle set up by an earlier load. The third argument is
                            // passed as given.
                            string entries = LorvoNoAPI.BF_SearchNextcloudFileStructure(BFDllHandle[0], searchText, 1);
                            if (entries == null)
                            {
                                ShowBFError();
                                return;
                            }
                            try
                            {
                                // The results replace the listing, while the breadcrumb keeps
                                // showing the folder from before the search.
                                FileStructure = JsonConvert.DeserializeObject<FileEntry[]>(entries);
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    SelectAll.Checked = false;
                                    SetFileList();
                                }));
                            }
                            catch (JsonException)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    MessageBox.Show(Properties.Resources.NextcloudStructError);
                                    CloseBrowser?.Invoke();
                                    CancelBrowser?.Invoke();
                                }
                                ));
                            }
                        });
                        searchThread.Start();
                    }
                    task.Dispose();
                });
            }
            else
            {
                // Reopens the saved folder by its fullpath, and drops the search still waiting.
                Interlocked.Increment(ref debounceCounter);
                OpenDirEntry(BackupCurrentEntry.Entry, null);
            }
        }

        private void CreateDir_Click(object sender, EventArgs e)
        {
            // Swaps the search box for the name box and its confirm and cancel icons, then
            // recentres SearchLayout. Clicking while the name box is already shown does nothing.
            if(CreateDirNameBorder.Visible == false)
            {
                SearchTxtBorder.Visible = false;
                CreateDirConfirm.Visible = true;
                CreateDirCancel.Visible = true;
                CreateDir.Cursor = Cursors.Default;
                CreateDirNameBorder.Visible = true;
                SearchLayout.Invalidate();
                SearchLayout.Location = new Point((Width - SearchLayout.Width) / 2, SearchLayout.Top);
            }
        }

        private void CreateDirCancel_Click(object sender, EventArgs e)
        {
            // Undoes CreateDir_Click's swap and recentres SearchLayout.
            if (CreateDirNameBorder.Visible == true)
            {
                SearchTxtBorder.Visible = true;
                CreateDirConfirm.Visible = false;
                CreateDirCancel.Visible = false;
                CreateDir.Cursor = Cursors.Hand;
                CreateDirNameBorder.Visible = false;
                SearchLayout.Invalidate();
                SearchLayout.Location = new Point((Width - SearchLayout.Width) / 2, SearchLayout.Top);
            }
        }

        private void CreateDirConfirm_Click(object sender, EventArgs e)
        {
            // An empty name is rejected before any native call.
            if(CreateDirName.Text.Length == 0)
            {
                MessageBox.Show(Properties.Resources.NextcloudEnterFoldername);
                return;
            }

            SetLoader(true);
            Thread createDirThread = new Thread(() =>
            {
                // The name is appended to CurrentPath, so "Docs/" plus "New" gives "Docs/New". A
                // return of 0 means success.
                if (LorvoNoAPI.BF_CreateNextcloudFolder(BFDllHandle[0], CurrentPath + CreateDirName.Text) == 0)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        // Success reloads the current folder, taken from the last breadcrumb
                        // segment, so the new folder shows up; the load hides the loader itself.
                        // The search row is then restored.
                        EntryPathSegment eps = CurrentPathLayout.Controls.OfType<EntryPathSegment>().Last();
                        LoadFileStructure(eps.Entry);
                        CreateDirName.Text = "";
                        SearchTxtBorder.Visible = true;
                        CreateDirConfirm.Visible = false;
                        CreateDirCancel.Visible = false;
                        CreateDir.Cursor = Cursors.Hand;
                        CreateDirNameBorder.Visible = false;
                        SearchLayout.Invalidate();
                        SearchLayout.Location = new Point((Width - SearchLayout.Width) / 2, SearchLayout.Top);
                    }));
                }
                else
                {
                    // Unlike ShowBFError, a failed create only shows the error and hides the
                    // loader, and the browser stays open.
                    IntPtr errorPtr = LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandle[0], CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                    string error = Marshal.PtrToStringUni(errorPtr);
                    this.Invoke((MethodInvoker)(() =>
                    {
                        MessageBox.Show(Properties.Resources.FollowingError + "\n " + error);
                        SetLoader(false);
                    }
                    ));
                }
            });
            createDirThread.Start();
        }
    }
}
