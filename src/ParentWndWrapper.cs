using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// Wraps a raw window handle so it can be passed as the owner to ShowDialog.
    /// </summary>
    class ParentWndWrapper : IWin32Window
    {
        private IntPtr m_Handle;

        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        public ParentWndWrapper(IntPtr pParent)
        {
            m_Handle = pParent;
        }
        
        public IntPtr Handle
        {
            get { return m_Handle; }
        }

        /// <summary>
        /// Displays a dialog as an Outlook window child.
        /// Shows the form as a modal dialog box with the specified owner, or as a modeless form.
        /// Calling the ShowDialog method from outside a message-loop causes
        /// the command to automatically create and run an additional message loop.
        /// </summary>
        public static DialogResult CenterForm(Form form, bool isModal = true)
        {
            DialogResult result = DialogResult.OK;
            // Center the pop-up dialog within Outlook window if the Outlook window exists
            if (ThisAddIn.OutlookApplication.ActiveWindow() != null)
            {
                dynamic wnd = ThisAddIn.OutlookApplication.ActiveWindow();
                // The owner is the top-level window matching this class name and the active
                // window's caption. FindWindow returns IntPtr.Zero when nothing matches.
                ParentWndWrapper hwnd = new ParentWndWrapper((IntPtr) FindWindow("rctrl_renwnd32\0", wnd.Caption));
                form.StartPosition = FormStartPosition.CenterParent;
				
			    // Modeless forms return OK at once, before the user has closed them.
			    if (!isModal)
				{
					form.Show();
					return DialogResult.OK;
				}
				else
                    result = form.ShowDialog(hwnd);
            }
            else
            {
			    form.StartPosition = FormStartPosition.CenterScreen;
			    if (!isModal)
				{
					form.Show();
					return DialogResult.OK;
				}
				else
					result = form.ShowDialog();
            }
            return result;
        }
    }
}
