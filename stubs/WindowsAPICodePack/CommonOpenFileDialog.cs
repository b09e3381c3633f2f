// Stand-in for the Windows API Code Pack's common file dialogs
// (Microsoft.WindowsAPICodePack.Dialogs): the members the add-in calls, handed on to the
// Windows Forms folder and file dialogs.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public string Title { get; set; }
        public bool IsFolderPicker { get; set; }
        public bool EnsurePathExists { get; set; }
        public bool Multiselect { get; set; }

        /// <summary>
        /// The chosen folder or (first) file after ShowDialog returned Ok.
        /// </summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            FileName = null;
            if (IsFolderPicker)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = Title ?? "";
                    dlg.ShowNewFolderButton = true;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    if (EnsurePathExists && !Directory.Exists(dlg.SelectedPath))
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    FileName = dlg.SelectedPath;
                }
            }
            else
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (Title != null)
                    {
                        dlg.Title = Title;
                    }
                    dlg.Multiselect = Multiselect;
                    dlg.CheckPathExists = EnsurePathExists;
                    dlg.CheckFileExists = EnsurePathExists;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    FileName = dlg.FileName;
                }
            }
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
            // The Windows Forms dialog is created and disposed within ShowDialog; nothing is held.
            GC.SuppressFinalize(this);
        }
    }
}
