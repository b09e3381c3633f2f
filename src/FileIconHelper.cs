using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Shell icons for files and folders. Without a Windows shell (Mono on other systems) files
    /// get no icon and folders get one drawn here.
    /// </summary>
    static class FileIconHelper
    {
        /// <summary>
        /// Shell icon lookups via shell32; on systems without a Windows shell every call yields
        /// null and folders fall back to a drawn icon.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private static bool HasShell
        {
            // Mono on Windows also reports Win32NT, so the Mono.Runtime check is what keeps it off
            // the shell32 path.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null; }
        }

        private static Icon ShellIcon(string path, uint attributes, bool small)
        {
            if (!HasShell)
            {
                return null;
            }
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                // SHGFI_USEFILEATTRIBUTES makes the shell go by the name and attributes only, so
                // the path need not exist on disk.
                uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (small ? SHGFI_SMALLICON : SHGFI_LARGEICON);
                SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf(info), flags);
                if (info.hIcon == IntPtr.Zero)
                {
                    return null;
                }
                // Icon.FromHandle does not own the handle, so a clone is taken before the handle
                // is destroyed.
                Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                DestroyIcon(info.hIcon);
                return icon;
            }
            catch (Exception)
            {
                // Any failure, including a missing shell32, gives null, which GetFolderIcon turns
                // into a drawn icon.
                return null;
            }
        }

        /// <summary>
        /// The system's icon for an extension such as ".pdf", or null when there is none.
        /// </summary>
        public static Icon GetFileIcon(string extension, bool small)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return null;
            }
            // "pdf" and ".pdf" both become "file.pdf"; only the extension matters to the shell.
            return ShellIcon(extension.StartsWith(".") ? "file" + extension : "file." + extension, FILE_ATTRIBUTE_NORMAL, small);
        }

        /// <summary>
        /// Always an icon: the shell's folder icon, else a drawn folder.
        /// </summary>
        public static Icon GetFolderIcon(string path, bool large)
        {
            Icon icon = ShellIcon(string.IsNullOrEmpty(path) ? "folder" : path, FILE_ATTRIBUTE_DIRECTORY, !large);
            return icon ?? DrawnFolderIcon(large ? 32 : 16);
        }

        private static Icon DrawnFolderIcon(int size)
        {
            using (Bitmap bmp = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush back = new SolidBrush(Color.FromArgb(230, 180, 60)))
                using (SolidBrush front = new SolidBrush(Color.FromArgb(250, 205, 90)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // One unit is a sixteenth of the size: at 32 px, u = 2 and the body fills 28
                    // by 22 px from (2, 6).
                    float u = size / 16f;
                    g.FillRectangle(back, 1 * u, 2 * u, 6 * u, 3 * u);
                    g.FillRectangle(back, 1 * u, 3 * u, 14 * u, 11 * u);
                    g.FillRectangle(front, 1 * u, 5 * u, 14 * u, 9 * u);
                }
                IntPtr hIcon = bmp.GetHicon();
                return (Icon)Icon.FromHandle(hIcon).Clone();
            }
        }
    }
}
