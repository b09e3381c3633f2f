/*
 * Drives the add-in's sign-in, account switching and options UI from xUnit tests, filling and
 * pressing the forms through the Addin helpers. Drive only registers steps for a form type. Each
 * test therefore sets it up before the call that shows the form (Authenticate, SwitchAccount,
 * ShowAdvancedOptions or a sign-in) and asserts after that call returns. The session in
 * BlueFilesContext.MainContext and the LorvoNoSettings values are reached statically and carry
 * over from test to test. So tests that sign in end with SignOut, and tests that change a setting
 * put it back in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using OutlookAddinFromAPI;
using OutlookAddinFromAPI.Properties;
using Xunit;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class AccountTests
    {
        /// <summary>Runs the steps on form T once shown; a step that throws, or a form still open after
        /// 20 s, closes it, so a failing test cannot leave a modal dialog hanging the run.</summary>
        static void Drive<T>(Action<T> steps) where T : Form
        {
            Addin.OnForm<T>(f =>
            {
                // A Windows Forms timer ticks on the UI thread, the form's own, so the guard can
                // close the form directly from Tick.
                Timer guard = new Timer { Interval = (int)Addin.Patience.TotalMilliseconds };
                // The guard disposes itself before closing, so it acts at most once. FormClosed
                // disposes it too, so a form that its steps close in time stops the guard.
                guard.Tick += (s, e) => { guard.Dispose(); if (!f.IsDisposed) f.Close(); };
                f.FormClosed += (s, e) => guard.Dispose();
                guard.Start();
                try { steps(f); }
                catch { f.Close(); throw; }
            });
        }

        /// <summary>Like Addin.When, but stops once the form is gone.</summary>
        static void When(Form f, Func<bool> condition, Action action)
        {
            // The condition also turns true once the form is disposed, so waiting ends when the
            // form closes early. The action is then skipped rather than run on a disposed form.
            Addin.When(() => f.IsDisposed || condition(), () => { if (!f.IsDisposed) action(); });
        }

        static void SignOut()
        {
            // Disconnects only an authenticated session, so it can run both before a test and in
            // finally blocks, whatever state the test left.
            if (BlueFilesContext.MainContext.Authenticated)
                BlueFilesContext.MainContext.Disconnect();
        }

        static string Label(string id)
        {
            // The label as LocalizedLabel gives it for the control of that id in the active
            // explorer.
            return Addin.Ribbon.LocalizedLabel(Addin.Control(id, Addin.App.ActiveExplorer()));
        }

        [Fact]
        public void CertificateAccountSignsInFromTheCertificateList()
        {
            Addin.Account("erin@example.com", "mode=certificate", "certificate=cert-erin", "certificate_details=Erin Example (CA Test)");
            SignOut();
            // With the last sign-in marked as by certificate, the login form is expected to open
            // on its certificate layout, as the first assertion checks.
            LorvoNoSettings.SetBoolSetting("lastAuthByCertificate", true);
            try
            {
                Drive<LoginForm>(f =>
                {
                    Assert.True(Addin.Find(f, "CertificateLayout").Visible);
                    ComboBox certificates = (ComboBox)Addin.Find(f, "CertificateCombo");
                    // The choice and the press wait for the certificate list to be enabled before
                    // using it.
                    When(f, () => certificates.Enabled, () =>
                    {
                        certificates.SelectedItem = "Erin Example (CA Test)";
                        Addin.Press(f, "LoginBtn");
                    });
                });
                // Authenticate shows the login form that the steps above run on, and the
                // assertions expect the sign-in to be done once it returns.
                BlueFilesContext.MainContext.Authenticate();
                Assert.True(BlueFilesContext.MainContext.Authenticated);
                Assert.Equal("erin@example.com", ThisAddIn.Login);
                Assert.True(LorvoNoSettings.GetBoolSetting("lastAuthByCertificate", false));
            }
            finally
            {
                // Reset here so that later tests do not open the login form on the certificate
                // layout.
                LorvoNoSettings.SetBoolSetting("lastAuthByCertificate", false);
                SignOut();
            }
        }

        [Fact]
        public void SharedAccountOffersItsUsersAndSignsInAsTheOneChosen()
        {
            Addin.Account("team@example.com", "password=Team-123", "shared=1", "user.gina=2:Gina-pass", "user.hank=1:654321");
            SignOut();
            string[] offered = null;
            Drive<LoginForm>(f =>
            {
                Addin.Set(f, "LoginTxt", "team@example.com");
                Addin.Set(f, "PasswordTxt", "Team-123");
                Addin.Press(f, "LoginBtn");
                ComboBox users = (ComboBox)Addin.Find(f, "SharedUsers");
                // The first press, with the shared account's own password, is expected to bring up
                // the SharedUsers list. The choice, the user's code and a second press wait until
                // that list is visible and filled.
                When(f, () => users.Visible && users.Items.Count > 0, () =>
                {
                    // Sorted so the check does not depend on the list's order; the account's two
                    // user entries are expected as gina and hank.
                    offered = users.Items.Cast<string>().OrderBy(u => u).ToArray();
                    users.SelectedItem = "gina";
                    Addin.Set(f, "SharedUserCode", "Gina-pass");
                    Addin.Press(f, "LoginBtn");
                });
            });
            BlueFilesContext.MainContext.Authenticate();
            Assert.Equal(new[] { "gina", "hank" }, offered);
            Assert.True(BlueFilesContext.MainContext.Authenticated);
            Assert.Equal("gina", ThisAddIn.SharedUser);
            Assert.Equal(Resources.Disconnect + " - gina (team@example.com)", Label("ConnectHome"));
            Assert.Equal("gina (team@example.com)", Label("CurrentUser"));
            SignOut();
            // Signing out also clears the chosen shared user.
            Assert.Null(ThisAddIn.SharedUser);
        }

        [Fact]
        public void RefusedSharedUserLeavesTheLoginButtonOff()
        {
            Addin.Account("desk@example.com", "password=Desk-123", "shared=1", "user.omar=2:Omar-pass");
            SignOut();
            string error = null;
            // loginEnabled starts true so that the assertion below fails if the error never shows.
            // In that case error stays null and the StartsWith check fails as well.
            bool loginEnabled = true;
            Drive<LoginForm>(f =>
            {
                Addin.Set(f, "LoginTxt", "desk@example.com");
                Addin.Set(f, "PasswordTxt", "Desk-123");
                Addin.Press(f, "LoginBtn");
                ComboBox users = (ComboBox)Addin.Find(f, "SharedUsers");
                When(f, () => users.Visible && users.Items.Count > 0, () =>
                {
                    users.SelectedItem = "omar";
                    Addin.Set(f, "SharedUserCode", "wrong");
                    Addin.Press(f, "LoginBtn");
                    // A wrong code for omar is expected to show ErrorLabel with the FollowingError
                    // text and to leave LoginBtn disabled. The test closes the form itself, so
                    // Authenticate returns without a sign-in.
                    When(f, () => Addin.Find(f, "ErrorLabel").Visible, () =>
                    {
                        error = Addin.Find(f, "ErrorLabel").Text;
                        loginEnabled = Addin.Find(f, "LoginBtn").Enabled;
                        f.Close();
                    });
                });
            });
            BlueFilesContext.MainContext.Authenticate();
            Assert.StartsWith(Resources.FollowingError, error);
            Assert.False(loginEnabled);
            SignOut();
        }

        [Fact]
        public void AssociatedAccountsFillTheMenuAndSwitchingMakesOneCurrent()
        {
            Addin.Account("ivan@example.com", "password=Ivan-123", "id=21", "associated=22:judy@example.com;23:crew@example.com/kim");
            Addin.Account("judy@example.com", "password=Judy-123", "id=22");
            Addin.Account("crew@example.com", "password=Crew-123", "id=23", "shared=1", "user.kim=2:Kim-pass");
            SignInTests.Try("ivan@example.com", "Ivan-123");
            try
            {
                // The returned XML is the dynamic menu's content: one button per associated
                // account, each with SwitchAccount as its onAction.
                string menu = Addin.Ribbon.GetAssociatedAccounts(Addin.Control("AssociatedAccounts", Addin.App.ActiveExplorer()));
                Assert.Contains("<button id=\"UserAccount_22\" label=\"judy@example.com\" onAction=\"SwitchAccount\" />", menu);
                Assert.Contains("<button id=\"UserAccount_23\" label=\"kim (crew@example.com)\" onAction=\"SwitchAccount\" />", menu);

                Assert.Empty(BlueFilesContext.Readers.Concat<object>(BlueFilesContext.Replies).Concat(BlueFilesContext.Transfers));
                bool shown = false;
                Drive<SwitchAccountLogin>(f =>
                {
                    shown = true;
                    Addin.Set(f, "PasswordTxt", "Kim-pass");
                    Addin.Press(f, "ConfirmBtn");
                });
                // Switching to the shared account shows SwitchAccountLogin, which the steps above
                // answer with kim's password; shown proves the form came up.
                Addin.Ribbon.SwitchAccount(Addin.Control("UserAccount_23", Addin.App.ActiveExplorer()));
                Assert.True(shown);
                // Polled rather than asserted at once, since the switch may complete after
                // SwitchAccount returns.
                Assert.True(Addin.WaitFor(() => ThisAddIn.SharedUser == "kim"));
                Assert.Equal("crew@example.com", ThisAddIn.Login);
                Assert.Equal("kim (crew@example.com)", Label("CurrentUser"));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AssociatedAccountsOfAnEmptyOrNullAnswerAreNone()
        {
            // Both an empty answer and the JSON literal null give null.
            Assert.Null(AssociatedAccount.fromJSON(""));
            Assert.Null(AssociatedAccount.fromJSON("null"));
        }

        [Fact]
        public void TransferToAnAssociatedAccountOpensWithoutSwitchingTheMainSession()
        {
            Addin.Account("uma@example.com", "password=Uma-123", "id=31", "associated=32:vera@example.com;33:desk2@example.com/lou");
            Addin.Account("vera@example.com", "password=Vera-123", "id=32");
            Addin.Account("desk2@example.com", "password=Desk-123", "id=33", "shared=1", "user.lou=2:Lou-pass");
            // Both transfers are sent before uma signs in; vera and desk2 are the accounts
            // associated with uma, ids 32 and 33.
            string forVera = TransferTests.SendSecure("vera@example.com", "Pour Vera");
            string forLou = TransferTests.SendSecure("desk2@example.com", "Pour Lou");
            SignInTests.Try("uma@example.com", "Uma-123");
            try
            {
                Addin.Compose();
                // Opens a transfer as the given recipient, reads the title from the reader's
                // TransferObject and closes the reader. It then checks that the main session is
                // still signed in as uma, so opening for an associated account leaves that session
                // alone.
                Func<string, string, string> open = (transfer, recipient) =>
                {
                    string title = null;
                    TransferTests.Open(transfer, recipient, reader => { title = Addin.Find(reader, "TransferObject").Text; reader.Close(); });
                    Assert.True(Addin.WaitFor(() => title != null));
                    Assert.Equal("uma@example.com", LorvoNoAPI.BF_GetLogin(BlueFilesContext.MainContext.BFDllHandleSession[0], 1));
                    return title;
                };
                // A personal account of the group opens without a password.
                Assert.Equal("Pour Vera", open(forVera, "vera@example.com"));
                // A shared user gives its password in the switch form, which is closed once the session is opened.
                bool shownOnceOpened = true;
                // shownOnceOpened starts true so the check fails if OpenedSession never fires; it
                // turns false only if the form is hidden by the time the session opens. Registered
                // after vera's transfer, so only lou's transfer is expected to show the form.
                Drive<SwitchAccountLogin>(f =>
                {
                    // Runs after the reader's own handler.
                    f.OpenedSession += session => shownOnceOpened = f.Visible;
                    Addin.Set(f, "PasswordTxt", "Lou-pass");
                    Addin.Press(f, "ConfirmBtn");
                });
                Assert.Equal("Pour Lou", open(forLou, "desk2@example.com"));
                Assert.False(shownOnceOpened);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void FirstSignInShowsTheFirstLaunchSettingsOnce()
        {
            Addin.Account("lena@example.com", "password=Lena-123");
            int autoSet = LorvoNoSettings.GetIntSetting("autoSetBlueFiles");
            // With VersionSetup at 0, the first sign-in is expected to show FirstLaunchSettings.
            // It then becomes 1, as asserted below, so the second sign-in does not show it.
            LorvoNoSettings.SetIntSetting("VersionSetup", 0);
            int shown = 0;
            // A polling timer rather than Drive, so it keeps answering and counting the form over
            // both sign-ins.
            Timer watch = new Timer { Interval = 50 };
            watch.Tick += (s, e) =>
            {
                FirstLaunchSettings form = Application.OpenForms.OfType<FirstLaunchSettings>().FirstOrDefault(Addin.Shown);
                if (form == null)
                    return;
                // Only the first showing chooses AttachRB, which is expected to turn
                // autoSetBlueFiles to 1. Any later showing is just confirmed and counted, so shown
                // stays 1 only if the form appears once.
                if (++shown == 1)
                    ((RadioButton)Addin.Find(form, "AttachRB")).Checked = true;
                Addin.Press(form, "OKBtn");
            };
            watch.Start();
            try
            {
                SignInTests.Try("lena@example.com", "Lena-123");
                Assert.True(BlueFilesContext.MainContext.Authenticated);
                Assert.Equal(1, shown);
                Assert.Equal(1, LorvoNoSettings.GetIntSetting("autoSetBlueFiles"));
                Assert.Equal(1, LorvoNoSettings.GetIntSetting("VersionSetup"));
                SignInTests.Try("lena@example.com", "Lena-123");
                Assert.True(BlueFilesContext.MainContext.Authenticated);
                Assert.Equal(1, shown);
            }
            finally
            {
                watch.Dispose();
                // Left at 1 so later sign-ins skip the first launch form; autoSetBlueFiles goes
                // back to the value read before the test.
                LorvoNoSettings.SetIntSetting("VersionSetup", 1);
                LorvoNoSettings.SetIntSetting("autoSetBlueFiles", autoSet);
                SignOut();
            }
        }

        [Fact]
        public void SavedPasswordIsOfferedAgainForThatLogin()
        {
            Addin.Account("mike@example.com", "password=Mike-123", "CanSavePassword=1");
            // The first sign-in brings the account's policy that allows saving.
            SignInTests.Try("mike@example.com", "Mike-123");
            SignOut();
            Drive<LoginForm>(f =>
            {
                Addin.Set(f, "LoginTxt", "mike@example.com");
                Addin.Set(f, "PasswordTxt", "Mike-123");
                CheckBox remember = (CheckBox)Addin.Find(f, "RememberPassword");
                Assert.True(remember.Enabled);
                remember.Checked = true;
                Addin.Press(f, "LoginBtn");
            });
            BlueFilesContext.MainContext.Authenticate();
            Assert.True(BlueFilesContext.MainContext.Authenticated);
            // The saved password must not appear as plain text in the xmlData setting.
            Assert.DoesNotContain("Mike-123", LorvoNoSettings.GetStringSetting("xmlData"));

            SignOut();
            string offered = null;
            bool remembered = false;
            Drive<LoginForm>(f =>
            {
                // The second login form is expected to come filled with mike's saved password and
                // the box still checked. Pressing LoginBtn without typing then signs in with it.
                offered = Addin.Find(f, "PasswordTxt").Text;
                remembered = ((CheckBox)Addin.Find(f, "RememberPassword")).Checked;
                Addin.Press(f, "LoginBtn");
            });
            BlueFilesContext.MainContext.Authenticate();
            Assert.Equal("Mike-123", offered);
            Assert.True(remembered);
            Assert.True(BlueFilesContext.MainContext.Authenticated);
            SignOut();
        }

        [Fact]
        public void OptionsPageSavesAnAppliedChangeAndKeepsTheOthers()
        {
            // Logging is set from the advanced options; applying this page must keep it.
            LorvoNoSettings.SetBoolSetting("activateLog", true);
            LorvoNoSettings.SetStringSetting("logPath", Addin.Root);
            AddinOptions page = Addin.App.RaiseOptionsPagesAdd().OfType<AddinOptions>().Single();
            CheckBox download = (CheckBox)Addin.Find(page, "forbidDownloadPDF");
            CheckBox print = (CheckBox)Addin.Find(page, "forbidPrintPDF");
            try
            {
                // Dirty follows the edits: false when opened, true after the two boxes change, and
                // false again once Apply saves them.
                Assert.False(page.Dirty);
                download.Checked = true;
                print.Checked = true;
                Assert.True(page.Dirty);
                page.Apply();
                Assert.False(page.Dirty);
                Assert.True(LorvoNoSettings.GetBoolSetting("forbidDownloadPDF", false));
                Assert.True(LorvoNoSettings.GetBoolSetting("forbidPrintPDF", false));
                Assert.True(LorvoNoSettings.GetBoolSetting("activateLog", false));
                Assert.Equal(Addin.Root, LorvoNoSettings.GetStringSetting("logPath"));
            }
            finally
            {
                // Clearing the download restriction clears the print one too.
                download.Checked = false;
                page.Apply();
                page.Dispose();
                LorvoNoSettings.SetBoolSetting("activateLog", false);
                LorvoNoSettings.SetStringSetting("logPath", "");
            }
            // Checked after the finally block. The default of true makes a missing forbidPrintPDF
            // setting fail as well.
            Assert.False(print.Checked);
            Assert.False(LorvoNoSettings.GetBoolSetting("forbidPrintPDF", true));
        }

        [Fact]
        public void OptionsPageOpensWithASavedDelayAboveTheAccountLimitCappedToIt()
        {
            Addin.Account("olga@example.com", "password=Olga-123", "MaxContentStorageDelay=10");
            SignInTests.Try("olga@example.com", "Olga-123");
            int delay = LorvoNoSettings.GetIntSetting("contentStoreDelay");
            // A saved delay of 30 is above the account's MaxContentStorageDelay of 10, so the page
            // is expected to show 10.
            LorvoNoSettings.SetIntSetting("contentStoreDelay", 30);
            try
            {
                // The page comes straight from the options event, with no form shown, so no Drive
                // is needed.
                AddinOptions page = Addin.App.RaiseOptionsPagesAdd().OfType<AddinOptions>().Single();
                Assert.Equal(10, ((NumericUpDown)Addin.Find(page, "ContentStoreDelay")).Value);
                page.Dispose();
            }
            finally
            {
                LorvoNoSettings.SetIntSetting("contentStoreDelay", delay);
                SignOut();
            }
        }

        [Fact]
        public void AdvancedOptionsLockTheConfirmChoiceThatTheAccountForcesAlone()
        {
            // ConfirmAutoSetBlueFiles=1 is expected to force the confirm box on and lock it.
            Addin.Account("paul@example.com", "password=Paul-123", "ConfirmAutoSetBlueFiles=1");
            SignInTests.Try("paul@example.com", "Paul-123");
            // Both start opposite to the expected values, so the assertions fail if the steps
            // never ran.
            bool confirm = false, editable = true;
            try
            {
                Drive<AdvancedOptions>(f =>
                {
                    CheckBox box = (CheckBox)Addin.Find(f, "ConfirmAutoSet");
                    confirm = box.Checked;
                    editable = box.Enabled;
                    f.Close();
                });
                // Shows the advanced options form that the steps above read and close. The
                // assertions run only after SignOut in the finally block.
                Addin.Ribbon.ShowAdvancedOptions(Addin.Control("AdvancedOptionsHome", Addin.App.ActiveExplorer()));
            }
            finally
            {
                SignOut();
            }
            Assert.True(confirm);
            Assert.False(editable);
        }
    }
}
