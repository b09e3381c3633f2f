/*
 * Runs a pane that builds a link transfer from a title, an optional message, files or folders and
 * an optional password, then sends it through LorvoNoAPI calls on a worker thread. Every input
 * change calls UpdateGenerateBtn to decide whether sending is allowed, and UpdateTransferSize
 * keeps the FileSize total that the upload limits in AddFile, AddFolder and GenerateBtn_Click
 * compare against. During a send, _sendState is handed to the native side by reference and a 250
 * ms timer reads it, marshalling onto the UI thread to show the current step. When the worker
 * finishes, it switches the pane to the success panel, to an error view, or back to the form if
 * the send was cancelled. Of the form, loading and success panels in ContentPanel,
 * GenerateBtn_Click, the worker's end callback and ResetBtn_Click leave only one visible.
 */
using OutlookAddinFromAPI.TransferLink;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public partial class TransferLinkPane : UserControl
    {
        /// <summary>
        /// A one-element array passed to BF_Init, whose slot 0 is then used as the native handle.
        /// IntPtr.Zero in that slot means no context is open, and CloseBtn_Click and
        /// ReleaseBFContext test for it.
        /// </summary>
        private IntPtr[] BFDllHandle = new IntPtr[] { IntPtr.Zero };
        /// <summary>
        /// Checks PasswordTxt; its rule and score events are wired in the constructor to the six
        /// icons and ScoreLabel.
        /// </summary>
        private LorvoNoPassword bluefilesPassword = new LorvoNoPassword();
        /// <summary>
        /// Entries in the same order as their controls in FileList. Each entry is a single file or
        /// a directory (IsDir), and an EntryPath already present is never added twice.
        /// </summary>
        private System.Collections.Generic.List<TransferLinkFile> TransferFiles = new System.Collections.Generic.List<TransferLinkFile>();
        /// <summary>
        /// Fires every 250 ms on a pool thread once a send starts, to refresh ProgressLabel.
        /// </summary>
        private System.Timers.Timer UpdateTimer = new System.Timers.Timer(250);
        // Step, progress and cancel of a send, in one array that stays pinned while BF_Send writes
        // to it.
        private int[] _sendState = new int[3];
        /// <summary>
        /// Set only by CancelBtn_Click. It is read by the timer and by the end-of-send callback,
        /// and reset by GenerateBtn_Click and ResetBtn_Click.
        /// </summary>
        private bool _cancelling;

        /// <summary>
        /// Total byte size of all entries, recomputed by UpdateTransferSize. AddFile and AddFolder
        /// read it before the new entry is counted.
        /// </summary>
        private ulong FileSize;

        /// <summary>
        /// Raised by CloseBtn_Click, which GenerateBtn_Click also calls when common links are not
        /// allowed.
        /// </summary>
        public event Action ClosePanel;
        /// <summary>
        /// Raised with the HTML returned for the link after a successful send.
        /// </summary>
        public event Action<string> InsertLink;

        /// <summary>
        /// Starts with only the form visible, the message box hidden and Generate disabled until
        /// UpdateGenerateBtn finds enough input.
        /// </summary>
        public TransferLinkPane()
        {
            InitializeComponent();
            SuccessPanel.Visible = false;
            LoadingPanel.Visible = false;
            PasswordPanel.Visible = false;
            MessageTextBox.Visible = false;
            
            // The placeholder is told apart from typed text by the gray color. UpdateGenerateBtn
            // checks ForeColor, so the placeholder never counts as a message.
            string placeholder = Properties.Resources.CommonLink_Message;
            MessageTextBox.Tag = placeholder;
            MessageTextBox.ForeColor = Color.Gray;
            MessageTextBox.Text = placeholder;

            GenerateBtn.Enabled = false;

            MessageTextBox.GotFocus += (s, e) =>
            {
                // Clears only when both the text and the gray color match, so a typed message
                // equal to the placeholder text, shown in black, is kept.
                if (MessageTextBox.Text == placeholder && MessageTextBox.ForeColor == Color.Gray)
                {
                    MessageTextBox.Text = "";
                    MessageTextBox.ForeColor = Color.Black;
                }
            };
            MessageTextBox.LostFocus += (s, e) =>
            {
                // Empty or whitespace-only text is replaced by the gray placeholder, and the
                // button is then rechecked so such text cannot enable sending.
                if (string.IsNullOrWhiteSpace(MessageTextBox.Text))
                {
                    MessageTextBox.Text = placeholder;
                    MessageTextBox.ForeColor = Color.Gray;
                }
                UpdateGenerateBtn();
            };

            TransferFileDropZone.FileDropped += (paths) =>
            {
                // Dropped paths are processed in order and the first rejection stops the rest.
                // Dropping A, B, C where B exceeds MaxFileSize adds only A. A path that is neither
                // an existing directory nor an existing file is skipped silently.
                foreach (var p in paths)
                {
                    if (System.IO.Directory.Exists(p))
                    {
                        if (!AddFolder(p))
                        {
                            break;
                        }
                    }
                    else if (System.IO.File.Exists(p))
                    {
                        if (!AddFile(p))
                        {
                            break;
                        }
                    }
                }
                UpdateTransferSize();
                UpdateGenerateBtn();
            };

            // Each rule result replaces the background image of its matching icon in the
            // PwdCondWrap rows.
            bluefilesPassword.setLengthPix += (b) =>
            {
                lengthPix.BackgroundImage = b;
            };
            bluefilesPassword.setUpperPix += (b) =>
            {
                upperPix.BackgroundImage = b;
            };
            bluefilesPassword.setLowerPix += (b) =>
            {
                lowerPix.BackgroundImage = b;
            };
            bluefilesPassword.setDigitPix += (b) =>
            {
                digitPix.BackgroundImage = b;
            };
            bluefilesPassword.setSpecialPix += (b) =>
            {
                specialPix.BackgroundImage = b;
            };
            bluefilesPassword.setStrengthPix += (b) =>
            {
                strengthPix.BackgroundImage = b;
            };
            bluefilesPassword.setStrength += (l, c) =>
            {
                ScoreLabel.Text = l;
                ScoreLabel.BackColor = c;
            };

            // Elapsed runs off the UI thread, so the label is updated through Invoke. Any
            // exception from that call is swallowed and the tick simply ends.
            UpdateTimer.Elapsed += (s, ev) =>
            {
                try 
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // While a cancel is pending, the cancel text replaces any step text.
                        if (_cancelling)
                        {
                            ProgressLabel.Text = Properties.Resources.CommonLink_Cancelling;
                            return;
                        }
                        // The step in _sendState[0] runs from 0 to 5, and any other value leaves
                        // the label unchanged. Steps 1 and 4 show _sendState[1] / 10 as a percent
                        // using integer division, so 537 shows " - 53%" and 999 shows " - 99%".
                        switch (_sendState[0])
                        {
                            case 0:
                                ProgressLabel.Text = Properties.Resources.CommonLink_Preparing;
                                break;
                            case 1:
                                ProgressLabel.Text = Properties.Resources.CommonLink_Encrypting + string.Format(" - {0}%", _sendState[1] / 10);
                                break;
                            case 2:
                                ProgressLabel.Text = Properties.Resources.CommonLink_HMAC;
                                break;
                            case 3: 
                                ProgressLabel.Text = Properties.Resources.CommonLink_PrepareAccess; 
                                break;
                            case 4: 
                                ProgressLabel.Text = Properties.Resources.CommonLink_Sending + string.Format(" - {0}%", _sendState[1] / 10);
                                break;
                            case 5: 
                                ProgressLabel.Text = Properties.Resources.CommonLink_Finalize; 
                                break;
                        }

                    }));
                }
                catch (Exception)
                {
                }
            };
            // Sets the file label and the button state for the empty starting list.
            UpdateTransferSize();
            UpdateGenerateBtn();
            // Checking the box fires PasswordCB_CheckedChanged, which shows the password panel;
            // disabling it keeps the user from unchecking it.
            if (BlueFilesContext.MainContext.ForceCommonLinkPassword)
            {
                PasswordCB.Checked = true;
                PasswordCB.Enabled = false;
            }
        }

        private bool IsPasswordValid()
        {
            // Returns only the result of bluefilesPassword's check of the current text.
            return bluefilesPassword.CheckPassword(PasswordTxt.Text);
        }

        /// <summary>
        /// Sending needs either a checked message with typed (non-gray, non-empty) text or at least
        /// one entry. It is then vetoed by an invalid password while the password box is checked,
        /// or by an empty title. For example, title "Q3", no files and message "hi" enables it, and
        /// checking the password box with an invalid password disables it again.
        /// </summary>
        private void UpdateGenerateBtn()
        {
            bool enabled = false;
            if (AddMessageCB.Checked && MessageTextBox.ForeColor != Color.Gray && MessageTextBox.Text.Length > 0)
            {
                enabled = true;
            } 
            else if (TransferFiles.Count > 0)
            {
                enabled = true;
            }
            if (PasswordCB.Checked && !IsPasswordValid())
            {
                enabled = false;
            }
            if (TransferTitle.Text.Length == 0)
            {
                enabled = false;
            }
            GenerateBtn.Enabled = enabled;
            GenerateBtn.BackColor = enabled ? Color.SteelBlue : Color.DarkGray;
        }

        private void AddMessageCB_CheckedChanged(object sender, EventArgs e)
        {
            // Showing or hiding the message box changes the flow height, so the manual layout is
            // redone.
            MessageTextBox.Visible = AddMessageCB.Checked;
            TransferLinkPane_SizeChanged(null, null);
            UpdateGenerateBtn();
        }

        /// <summary>
        /// Lays the pane out by hand: a 100 px header, and content from y = 100 with height Height
        /// - 120. Content width is Width - 24, or Width - 52 when the form panel's display
        /// rectangle is taller than its client area. At Width 400 that gives 376 or 348, so the
        /// drop zone is 372 or 344 wide and at least 400 tall.
        /// </summary>
        private void TransferLinkPane_SizeChanged(object sender, EventArgs e)
        {
            int w = Width;
            int contentW = Width - 24;
            HeaderPanel.Size = new Size(w, 100);
            BlueFilesLogo.Location = new Point((Width - 250) / 2, 7);

            ContentPanel.Location = new Point(0, 100);
            if (LinkTransferFormPanel.DisplayRectangle.Height > LinkTransferFormPanel.ClientSize.Height)
                contentW = Width - 52;
            ContentPanel.Size = new Size(w, Height - 120);
            LinkTransferFormPanel.Size = new Size(w, ContentPanel.Height);

            MessageTextBox.Size = new Size(contentW, MessageTextBox.Height);

            TransferFileDropZone.Size = new Size(contentW - 4, Math.Max(400, Height / 3));
            // Minimum, maximum and size are all set to the drop zone less 32 in each direction, so
            // FileList cannot grow past the zone.
            FileList.MinimumSize = new Size(TransferFileDropZone.Width - 32, TransferFileDropZone.Height - 32);
            FileList.MaximumSize = new Size(TransferFileDropZone.Width - 32, TransferFileDropZone.Height - 32);
            FileList.Size = new Size(TransferFileDropZone.Width - 32, TransferFileDropZone.Height - 32);

            SuccessPanel.MinimumSize = new Size(w - 24, SuccessPanel.Height);
            SuccessPanel.MaximumSize = new Size(w - 24, SuccessPanel.Height);
            SuccessPanel.Size = new Size(w - 24, SuccessPanel.Height);

            // Equal left and right margins of half the spare width center each control inside its
            // flow panel. In a 376 px panel, a 200 px label gets 88 px on each side.
            SuccessLabel.Margin = new Padding((SuccessPanel.Width - SuccessLabel.Width) / 2, 16, (SuccessPanel.Width - SuccessLabel.Width) / 2, 16);
            ResetBtn.Margin = new Padding((SuccessPanel.Width - ResetBtn.Width) / 2, 16, (SuccessPanel.Width - ResetBtn.Width) / 2, 16);
            CloseBtn.Margin = new Padding((SuccessPanel.Width - CloseBtn.Width) / 2, 16, (SuccessPanel.Width - CloseBtn.Width) / 2, 16);

            LoadingPanel.MinimumSize = new Size(w - 24, LoadingPanel.Height);
            LoadingPanel.MaximumSize = new Size(w - 24, LoadingPanel.Height);
            LoadingPanel.Size = new Size(w - 24, LoadingPanel.Height);

            Loader.Margin = new Padding((LoadingPanel.Width - Loader.Width) / 2, 0, (LoadingPanel.Width - Loader.Width) / 2, 0);
            CancelBtn.Margin = new Padding((LoadingPanel.Width - CancelBtn.Width) / 2, 0, (LoadingPanel.Width - CancelBtn.Width) / 2, 0);

        }

        /// <summary>
        /// Returns false only after a limit rejects the file and a message is shown. A duplicate
        /// path returns true with no change, so drop handling moves on to the next path. A limit of
        /// 0 means no limit. With MaxUploadSize 100, FileSize 80 and a 30-byte file, 110 &gt; 100
        /// rejects it.
        /// </summary>
        private bool AddFile(string file)
        {
            if (!TransferFiles.Any(f => f.EntryPath == file))
            {
                TransferLinkFile entry = new TransferLinkFile(false, file);
                if (BlueFilesContext.MainContext.MaxFileSize > 0 && (ulong)entry.FileSize > BlueFilesContext.MainContext.MaxFileSize)
                {
                    MessageBox.Show(string.Format(Properties.Resources.CommonLink_FileTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxFileSize), entry.EntryPath));
                    return false;
                }
                if (BlueFilesContext.MainContext.MaxUploadSize > 0 && (ulong)(entry.FileSize + (long)FileSize) > BlueFilesContext.MainContext.MaxUploadSize)
                {
                    MessageBox.Show(string.Format(Properties.Resources.CommonLink_UploadTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxUploadSize), entry.EntryPath));
                    return false;
                }
                // Removing an entry takes it out of both the list and FileList, then recomputes
                // the size and the button.
                entry.DeleteFile += () =>
                {
                    TransferFiles.Remove(entry);
                    FileList.Controls.Remove(entry);
                    UpdateGenerateBtn();
                    UpdateTransferSize();
                };
                TransferFiles.Add(entry);
                FileList.Controls.Add(entry);
                UpdateTransferSize();
            }
            return true;
        }

        /// <summary>
        /// Walks the tree depth-first and returns false with the path of the first file larger than
        /// MaxFileSize. Files or directories that throw while being read are skipped and count as
        /// within the limit. With MaxFileSize 0 every non-empty file would fail, so callers test
        /// MaxFileSize &gt; 0 first.
        /// </summary>
        private bool CheckDirectoryFileSizes(string path, out string filepath)
        {
            try
            {
                foreach (string f in System.IO.Directory.GetFiles(path))
                {
                    try
                    {
                        ulong size = (ulong)new System.IO.FileInfo(f).Length;
                        if (size > BlueFilesContext.MainContext.MaxFileSize)
                        {
                            filepath = f;
                            return false;
                        }
                    }
                    catch
                    {
                        // ignore
                    }
                }
                foreach (string d in System.IO.Directory.GetDirectories(path))
                {
                    // filepath is passed up unchanged from the nested call that found the
                    // oversized file.
                    if (!CheckDirectoryFileSizes(d, out filepath))
                        return false;
                }
            }
            catch
            {
                // ignore
            }
            // Every return path assigns filepath, as an out parameter requires; it is empty when
            // nothing was too big.
            filepath = "";
            return true;
        }

        /// <summary>
        /// Works like AddFile, except the per-file limit is checked by walking the folder on disk,
        /// while the upload limit uses the entry's total FileSize.
        /// </summary>
        private bool AddFolder(string path)
        {
            if (!TransferFiles.Any(f => f.EntryPath == path))
            {
                TransferLinkFile entry = new TransferLinkFile(true, path);
                if (BlueFilesContext.MainContext.MaxFileSize > 0 && !CheckDirectoryFileSizes(path, out string filepath))
                {
                    MessageBox.Show(string.Format(Properties.Resources.CommonLink_FileTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxFileSize), filepath));
                    return false;
                }
                if (BlueFilesContext.MainContext.MaxUploadSize > 0 && (ulong)(entry.FileSize + (long)FileSize) > BlueFilesContext.MainContext.MaxUploadSize)
                {
                    MessageBox.Show(string.Format(Properties.Resources.CommonLink_UploadTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxUploadSize), path));
                    return false;
                }
                entry.DeleteFile += () =>
                {
                    TransferFiles.Remove(entry);
                    FileList.Controls.Remove(entry);
                    UpdateGenerateBtn();
                    UpdateTransferSize();
                };
                FileList.Controls.Add(entry);
                TransferFiles.Add(entry);
                UpdateTransferSize();
            }
            return true;
        }

        /// <summary>
        /// Every selected file goes through AddFile. Its return value is ignored here, so one
        /// rejected file does not stop the files after it.
        /// </summary>
        private void AddFilesBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = OutlookAddinFromAPI.Properties.Resources.CommonLink_SelectFile;
                ofd.Multiselect = true;
                ofd.Filter = OutlookAddinFromAPI.Properties.Resources.CommonLink_FileFilter + "|*.*";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    foreach (var f in ofd.FileNames)
                    {
                        AddFile(f);
                    }
                }
            }
            UpdateGenerateBtn();
            UpdateTransferSize();
        }

        private void AddFolderBtn_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = OutlookAddinFromAPI.Properties.Resources.CommonLink_SelectFolder;
                fbd.ShowNewFolderButton = false;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    AddFolder(fbd.SelectedPath);
                }
            }
            UpdateGenerateBtn();
            UpdateTransferSize();
        }

        /// <summary>
        /// Also wired to TransferTitle's TextChanged in InitializeComponent, so title edits refresh
        /// the button too.
        /// </summary>
        private void MessageTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateGenerateBtn();
        }

        private void PasswordCB_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box shows the panel and unchecking hides it, then the layout is redone
            // because the form height changed.
            PasswordPanel.Visible = PasswordCB.Checked;
            TransferLinkPane_SizeChanged(null, null);
            UpdateGenerateBtn();
        }

        /// <summary>
        /// Rebuilds the totals from scratch, so removing an entry needs no subtraction. A folder
        /// entry adds its CountFiles to the count. A count of 0 shows the no-file text, 1 shows the
        /// singular word and anything above shows the plural, each with the formatted size.
        /// </summary>
        private void  UpdateTransferSize()
        {
            int FileCount = 0;
            FileSize = 0;
            foreach (var tf in TransferFiles)
            {
                FileCount += tf.CountFiles;
                FileSize += (ulong)tf.FileSize;
            }
            if (FileCount == 0)
            {
                FileInTransferLabel.Text = Properties.Resources.CommonLink_NoFile;
            }
            else if (FileCount == 1) 
            { 
                FileInTransferLabel.Text = FileCount.ToString() + " " + Properties.Resources.CommonLink_OneFile + " - " + TransferLinkFile.FormatSize(FileSize);
            }
            else
            {
                FileInTransferLabel.Text = FileCount.ToString() + " " + Properties.Resources.CommonLink_Files + " - " + TransferLinkFile.FormatSize(FileSize);
            }
        }
        private void PasswordTxt_TextChanged(object sender, EventArgs e)
        {
            // Runs the password check on every keystroke before the button is rechecked.
            bluefilesPassword.CheckPassword(PasswordTxt.Text);
            UpdateGenerateBtn();
        }

        /// <summary>
        /// Runs in this order: session, permission, forced password and limits; then the form is
        /// swapped for the loading panel and the native send runs on a new thread. Each failing
        /// check returns before any panel changes.
        /// </summary>
        private void GenerateBtn_Click(object sender, EventArgs e)
        {
            // An expired session triggers a new authentication. If the context is still not
            // authenticated afterwards, nothing is sent.
            if (!BlueFilesContext.MainContext.CheckSession())
            {
                BlueFilesContext.setAPIName();
                BlueFilesContext.MainContext.Authenticate(false);
            }
            if (!BlueFilesContext.MainContext.Authenticated)
            {
                return;
            }

            if (!BlueFilesContext.MainContext.AllowCommonLink)
            {
                MessageBox.Show(Properties.Resources.CommonLink_NotAuthorized);
                // Close 
                CloseBtn_Click(null, null);
                return;
            }

            // Forces the password box on and locks it, then stops so the user can enter a password
            // first.
            if (BlueFilesContext.MainContext.ForceCommonLinkPassword && !PasswordCB.Checked)
            {
                PasswordCB.Checked = true;
                PasswordCB.Enabled = false;
                MessageBox.Show(Properties.Resources.CommonLink_MustHavePwd);
                return;
            }
            // Size limits are checked again for every entry, and folders are walked on disk again,
            // before anything is sent.
            if (BlueFilesContext.MainContext.MaxUploadSize != 0 || BlueFilesContext.MainContext.MaxFileSize != 0)
            {
                foreach (var f in TransferFiles)
                {
                    if (f.IsDir)
                    {
                        if (BlueFilesContext.MainContext.MaxFileSize > 0)
                        {
                            if (!CheckDirectoryFileSizes(f.EntryPath, out string filepath))
                            {
                                MessageBox.Show(string.Format(Properties.Resources.CommonLink_FileTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxFileSize), filepath));
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (BlueFilesContext.MainContext.MaxFileSize > 0 && (ulong)f.FileSize > BlueFilesContext.MainContext.MaxFileSize)
                        {
                            MessageBox.Show(string.Format(Properties.Resources.CommonLink_FileTooBig, TransferLinkFile.FormatSize(BlueFilesContext.MainContext.MaxFileSize), f.EntryPath));
                            return;
                        }
                    }
                }
                // The sum kept in FileSize is compared with the upload limit.
                if (BlueFilesContext.MainContext.MaxUploadSize > 0 && FileSize > BlueFilesContext.MainContext.MaxUploadSize)
                {
                    MessageBox.Show(string.Format(Properties.Resources.CommonLink_TransferTooBig, BlueFilesContext.MainContext.MaxUploadSize));
                    return;
                }
            }

            ErrorLabel.Visible = false;
            CloseErrorBtn.Visible = false;
            LinkTransferFormPanel.Visible = false;
            LoadingPanel.Visible = true;
            // Step, progress and cancel are cleared before the thread and timer start, so the
            // first tick shows the preparing text.
            _sendState[1] = 0;
            _sendState[0] = 0;
            _sendState[2] = 0;
            _cancelling = false;
            CancelBtn.Enabled = true;
            // The message and title are read on the UI thread and captured for the worker.
            string msg = MessageTextBox.Text;
            string titleTransfer = TransferTitle.Text;
            System.Threading.Thread th = new System.Threading.Thread(() =>
            {
                // Each native call runs only while res is still 0. The first non-zero result skips
                // the remaining calls and leads to the error view.
                int res = LorvoNoAPI.BF_Init(BFDllHandle);
                if (res == 0)
                {
                    res = LorvoNoAPI.BF_CopySession(BFDllHandle[0], BlueFilesContext.MainContext.BFDllHandleSession[0], 0);
                }
                if (res == 0)
                {
                    // The title goes to the native side as UTF-8 with a terminating NUL in an
                    // unmanaged buffer, which is freed as soon as BF_CreateTransfer returns.
                    byte[] title = System.Text.Encoding.UTF8.GetBytes(titleTransfer + '\0');
                    IntPtr buffer = Marshal.AllocHGlobal(title.Length);
                    Marshal.Copy(title, 0, buffer, title.Length);
                    res = LorvoNoAPI.BF_CreateTransfer(BFDllHandle[0], buffer, 1);
                    Marshal.FreeHGlobal(buffer);
                }
                if (res == 0 && AddMessageCB.Checked)
                {
                    res = LorvoNoAPI.BF_AddMessage(BFDllHandle[0], msg);
                }
                if (res == 0)
                {
                    // Entries are added in list order with their paths as UTF-8 bytes, stopping at
                    // the first failure.
                    foreach (TransferLinkFile f in TransferFiles)
                    {
                        byte[] strFile = System.Text.Encoding.UTF8.GetBytes(f.EntryPath);
                        if (f.IsDir)
                        {
                            res = LorvoNoAPI.BF_AddDirectoryUTF8(BFDllHandle[0], strFile);
                        }
                        else
                        {
                            res = LorvoNoAPI.BF_AddFileUTF8(BFDllHandle[0], strFile, 0);
                        }
                        if (res != 0)
                            break;
                    }
                }
                if (res == 0 && PasswordCB.Checked)
                {
                    res = LorvoNoAPI.BF_SetPassword(BFDllHandle[0], PasswordTxt.Text, 1);
                }
                if (res == 0)
                {
                    // pointers to send progress, kept by the native side until BF_Send returns
                    GCHandle pinned = GCHandle.Alloc(_sendState, GCHandleType.Pinned);
                    // Slots 0, 1 and 2 of _sendState are passed as step, progress and cancel,
                    // matching what the timer and CancelBtn_Click use.
                    LorvoNoAPI.BF_SetProgressPtr(BFDllHandle[0], ref _sendState[0], ref _sendState[1], ref _sendState[2]);
                    res = LorvoNoAPI.BF_Send(BFDllHandle[0]);
                    pinned.Free();
                }
                // Cancel is checked first, so a cancelled send returns to the form whatever res
                // holds. On success, the password is shown for copying if one was set, and the
                // link HTML is passed to InsertLink. On failure, the native error text is fetched
                // in the current UI language's two-letter code.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_cancelling)
                    {
                        LinkTransferFormPanel.Visible = true;
                        LoadingPanel.Visible = false;
                        SuccessPanel.Visible = false;
                    } 
                    else if (res == 0)
                    {
                        if (PasswordCB.Checked)
                        {
                            PasswordCopyPanel.Visible = true;
                            CopyPasswordBtn.Visible = true;
                            PasswordWarning.Visible = true;
                            PasswordCopyTxt.Text = PasswordTxt.Text;
                        } 
                        else
                        {
                            PasswordCopyPanel.Visible = false;
                            CopyPasswordBtn.Visible = false;
                            PasswordWarning.Visible = false;
                        }
                        LoadingPanel.Visible = false;
                        SuccessPanel.Visible = true;
                        TransferLinkPane_SizeChanged(null, null);
                        string html = Marshal.PtrToStringUni(LorvoNoAPI.BF_GetCommonLinkHtmlUNI(BFDllHandle[0]));
                        InsertLink?.Invoke(html);
                    }
                    else
                    {
                        ErrorLabel.Text = Marshal.PtrToStringUni(LorvoNoAPI.BF_GetLastErrorUNI(BFDllHandle[0], System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName));
                        ErrorLabel.Visible = true;
                        Loader.Visible = false;
                        CancelBtn.Visible = false;
                        ProgressLabel.Visible = false;
                        CloseErrorBtn.Visible = true;
                    }
                    // The context is released only after the link or error text has been read from
                    // it, and the handle is zeroed so the close and release paths skip it.
                    LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
                    BFDllHandle[0] = IntPtr.Zero;
                }));
            });
            th.Start();
            UpdateTimer.Start();
        }

        /// <summary>
        /// _cancelling changes the label and the final panel. _sendState[2] is the value handed to
        /// the send as its cancel flag. The button is disabled so cancel is requested only once
        /// per send.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            _cancelling = true;
            CancelBtn.Enabled = false;
            _sendState[2] = 1;
        }

        /// <summary>
        /// Also wired to CloseErrorBtn. While a native context is open, the cancel slot is set
        /// before the host is asked to close the pane.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e)
        {
            if (BFDllHandle[0] != IntPtr.Zero)
            {
                _sendState[2] = 1;
            }
            ClosePanel?.Invoke();
        }

        /// <summary>
        /// For the host to call. The zero check makes repeated calls do nothing.
        /// </summary>
        public void ReleaseBFContext()
        {
            if (BFDllHandle[0] != IntPtr.Zero)
            {
                LorvoNoAPI.BF_Release(BFDllHandle[0], 0);
                BFDllHandle[0] = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns to an empty form. Unchecking the boxes fires their handlers, which hide the
        /// message box and the password panel. The Loader is made visible again because the error
        /// view hid it.
        /// </summary>
        private void ResetBtn_Click(object sender, EventArgs e)
        {
            TransferTitle.Text= "";
            AddMessageCB.Checked = false;
            MessageTextBox.Text = "";
            PasswordCB.Checked = false;
            PasswordTxt.Text = "";
            
            PasswordCopyPanel.Visible = false;
            CopyPasswordBtn.Visible = false;
            PasswordWarning.Visible = false;

            ErrorLabel.Text = "";
            ErrorLabel.Visible = false;
            Loader.Visible = true;
            LoadingPanel.Visible = false;
            CloseErrorBtn.Visible = false;
            
            SuccessPanel.Visible = false;
            LinkTransferFormPanel.Visible = true;

            FileSize = 0;
            _sendState[1] = 0;
            _sendState[2] = 0;
            _sendState[0] = 0;
            _cancelling = false;

            TransferFiles.Clear();
            FileList.Controls.Clear();

            UpdateTransferSize();
            UpdateGenerateBtn();
        }

        private void CopyPasswordBtn_Click(object sender, EventArgs e)
        {
            // Copies the password exactly as shown on the success panel.
            Clipboard.SetText(PasswordCopyTxt.Text);
        }
    }
}
