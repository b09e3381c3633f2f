using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
using OutlookAddinFromAPI.Properties;
using Xunit;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class StartTests
    {
        [Fact]
        public void ComposingGivesAContextWhoseSecureSendingToggles()
        {
            MailItem mail = Addin.Compose();
            var toggle = Addin.Control("SendWithLorvoNo");
            bool before = Addin.Ribbon.IsSecureSending(toggle);
            Addin.Ribbon.SecureSending(toggle, !before);
            Assert.NotEqual(before, Addin.Ribbon.IsSecureSending(toggle));

            mail.GetInspector.Close(OlInspectorClose.olDiscard);
            Assert.Null(Addin.Ribbon.GetBlueFilesContext(mail));

            // The explorer, with no inline response, has no context: its toggles show off and ignore a press.
            var none = Addin.Control("SendWithLorvoNoCT", Addin.App.ActiveExplorer());
            Assert.False(Addin.Ribbon.IsSecureSending(none) || Addin.Ribbon.IsPasswordEnabled(none) || Addin.Ribbon.IsForceExcluded(none));
            Addin.Ribbon.SecureSending(none, true);
            Addin.Ribbon.ForceExcluded(none, true);
        }

        [Fact]
        public void RememberedPasswordSignsInWhenOutlookStartsAndTheRibbonShowsIt()
        {
            Addin.Account("nina@example.com", "password=Nina-123", "CanSavePassword=1");
            // The first sign-in brings the policy that allows saving; the second remembers the password and signs in at start.
            SignInTests.Try("nina@example.com", "Nina-123");
            BlueFilesContext.MainContext.Disconnect();
            Addin.OnForm<LoginForm>(f =>
            {
                Addin.Set(f, "PasswordTxt", "Nina-123");
                ((CheckBox)Addin.Find(f, "RememberPassword")).Checked = true;
                ((CheckBox)Addin.Find(f, "AuthOnStartup")).Checked = true;
                Addin.Press(f, "LoginBtn");
            });
            BlueFilesContext.MainContext.Authenticate();
            BlueFilesContext.MainContext.Disconnect();

            // Outlook starts again: the host stand-in, with these settings and this service, starts the add-in,
            // which signs in before any ribbon has loaded; the ribbon then shows the login.
            string output = null;
            Process outlook = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OutlookHost.exe"))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            try
            {
                // As a user would, it waits for the start to end before it reads the ribbon.
                var first = outlook.StandardOutput.ReadLineAsync();
                if (first.Wait(Addin.Patience) && (output = first.Result) == "ready")
                {
                    outlook.StandardInput.WriteLine("label ConnectHome");
                    outlook.StandardInput.WriteLine("quit");
                    var read = outlook.StandardOutput.ReadToEndAsync();
                    if (outlook.WaitForExit((int)Addin.Patience.TotalMilliseconds))
                        output += "\n" + read.Result;
                }
            }
            finally
            {
                if (!outlook.HasExited)
                    outlook.Kill();
                LorvoNoSettings.SetBoolSetting("authOnStartup", false);
                LorvoNoSettings.Save();
            }
            Assert.Equal(new[] { "ready", Resources.Disconnect + " - nina@example.com" }, output?.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
