/*
 * Builds one row for a file or folder picked for a transfer link, showing its icon, its name and a
 * size label. For a folder, it walks the whole tree in the constructor to total the bytes and
 * count the files. The public properties expose that count, the size, the folder flag and the
 * path, so callers can add up a selection. Clicking the delete picture raises DeleteFile and
 * leaves removing the row to the subscriber.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    internal partial class TransferLinkFile : UserControl
    {
        /// <summary>
        /// Raised with no arguments; the control never removes itself, so a handler must do that.
        /// </summary>
        public event Action DeleteFile;

        public int CountFiles => _countFiles;
        public long FileSize => _fileSize;
        public bool IsDir => _isFolder;
        public string EntryPath => _path;

        private int _countFiles;
        private long _fileSize;
        private bool _isFolder;

        /// <summary>
        /// Size and count are computed once, here, and do not follow later changes on disk.
        /// </summary>
        public TransferLinkFile(bool isFolder, string path)
        {
            InitializeComponent();

            _isFolder = isFolder;
            _path = path;

            if (!_isFolder)
            {
                // The lookup uses only the extension; a null result falls back to the generic
                // application icon.
                System.Drawing.Icon icon= FileIconHelper.GetFileIcon(Path.GetExtension(path), false);

                if (icon != null)
                {
                    this.FileIcon.Image = icon.ToBitmap();
                }
                else
                {
                    this.FileIcon.Image = SystemIcons.Application.ToBitmap();
                }
                this.Filename.Text = Path.GetFileName(path);
                // No try surrounds this call, so a missing or unreadable file makes the
                // constructor throw.
                _fileSize = GetFileSize(path);
                this.SizeLabel.Text = FormatSize((ulong)_fileSize);
                _countFiles = 1;

            }
            else
            {
                this.FileIcon.Image = FileIconHelper.GetFolderIcon(path, true).ToBitmap();
                // Separators are trimmed first because Path.GetFileName returns an empty string
                // for "C:\Docs\" but "Docs" for "C:\Docs".
                this.Filename.Text = Path.GetFileName(TrimEndingSlash(path));
                _fileSize = GetDirectorySize(_path);
                _countFiles = CountFilesRecursive(_path);
                this.SizeLabel.Text = FormatSize((ulong)_fileSize) + $" ({_countFiles.ToString()} {Properties.Resources.CommonLink_Files})";




            }

            

        }

        /// <summary>
        /// An exception ends the walk of that folder but keeps the files already counted; each
        /// subfolder catches its own errors.
        /// </summary>
        private int CountFilesRecursive(string folder)
        {
            int count = 0;

            try
            {
                count += Directory.GetFiles(folder).Length;

                foreach (string sub in Directory.GetDirectories(folder))
                {
                    count += CountFilesRecursive(sub);
                }
            }
            catch { }

            return count;
        }


        private long GetFileSize(string filePath)
        {
            return new FileInfo(filePath).Length;
        }

        /// <summary>
        /// Follows the same walk as CountFilesRecursive; a failing file is skipped alone, while a
        /// failing folder keeps only the bytes summed before the error.
        /// </summary>
        private long GetDirectorySize(string folderPath)
        {
            long size = 0;

            try
            {
                string[] files = Directory.GetFiles(folderPath);
                foreach (string file in files)
                {
                    try
                    {
                        size += new FileInfo(file).Length;
                    }
                    catch
                    {
                        // Ignore locked/protected files
                    }
                }


                string[] subDirs = Directory.GetDirectories(folderPath);
                foreach (string subDir in subDirs)
                {
                    size += GetDirectorySize(subDir);
                }
            }
            catch
            {
                // Ignore folders without permission
            }

            return size;
        }

        /// <summary>
        /// Uses the largest binary unit the value reaches, with up to two decimals: 1536 is at
        /// least 1024 but below 1024², so it prints 1.5 followed by Unit_ko. Values below 1024
        /// print as whole bytes.
        /// </summary>
        public static string FormatSize(ulong bytes)
        {
            double tb = 1024d * 1024 * 1024 * 1024;
            double gb = 1024d * 1024 * 1024;
            double mb = 1024d * 1024;
            double kb = 1024d;

            // Thresholds are tested from largest to smallest, so the first match is the biggest
            // unit.
            if (bytes >= (ulong)tb)
                return $"{bytes / tb:0.##} {Properties.Resources.Unit_to}";

            if (bytes >= (ulong)gb)
                return $"{bytes / gb:0.##} {Properties.Resources.Unit_go}";

            if (bytes >= (ulong)mb)
                return $"{bytes / mb:0.##} {Properties.Resources.Unit_mo}";

            if (bytes >= (ulong)kb)
                return $"{bytes / kb:0.##} {Properties.Resources.Unit_ko}";

            return $"{bytes} {Properties.Resources.Unit_o_full}";
        }

        private string TrimEndingSlash(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;

            return path.TrimEnd('\\', '/');
        }
        private string _path;

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            DeleteFile?.Invoke();
        }
    }
}
