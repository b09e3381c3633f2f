/*
 * Fixed wait dialog with a marquee progress bar that the account-switch flow notifies through
 * SwitchAccountObserver, and that closes itself when told to.
 */
using System;
using System.Windows.Forms;

namespace OutlookAddinFromAPI
{
    public partial class WaitReconnect : Form, SwitchAccountObserver
    {
        public WaitReconnect()
        {
            this.InitializeComponent();
        }

        public void InvokeClose(bool success)
        {
            // Invoke runs Close on the form's UI thread, so callers on worker threads can use this
            // method.
            this.Invoke(new MethodInvoker(() =>
            {
                this.Close();
            }));
        }

        public void InvokeWrongPassword()
        {
            throw new NotImplementedException();
        }

        public void InvokeLockedAccount()
        {
            throw new NotImplementedException();
        }

        public void InvokeOtherErrors(string error)
        {
            throw new NotImplementedException();
        }
    }
}
