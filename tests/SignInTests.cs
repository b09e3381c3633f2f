/*
 * Signs into the add-in through its login form and checks what a sign-in leaves behind: the ribbon
 * label, the account's policy values, and the refusals for a wrong password or code. Try registers
 * a handler for the form, ends any current session and calls Authenticate. The handler types the
 * secrets in turn, and Try returns the last error seen.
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
    public class SignInTests
    {
        internal static string Try(string login, params string[] secrets)
        {
            // Types the login and each secret in turn (password, then codes) until the form closes.
            string error = null;
            int step = 0;
            // Registered before Authenticate, so it is in place when the form appears.
            Addin.OnForm<LoginForm>(f =>
            {
                Addin.Set(f, "LoginTxt", login);
                Addin.Set(f, "PasswordTxt", secrets[0]);
                Addin.Press(f, "LoginBtn");
                Action next = null;
                // Each round waits until the form is gone or shows an error; a disposed form means
                // the sign-in went through, and error keeps its earlier value.
                next = () => Addin.When(() => f.IsDisposed || Addin.Find(f, "ErrorLabel").Visible, () =>
                {
                    if (f.IsDisposed)
                        return;
                    error = Addin.Find(f, "ErrorLabel").Text;
                    // Each error moves on to the next secret, sent as the TOTP code. With none
                    // left the form is closed, so a wrong last secret ends with its error kept.
                    if (++step < secrets.Length)
                    {
                        Addin.Set(f, "CodeTOTP", secrets[step]);
                        Addin.Press(f, "LoginBtn");
                        next();
                    }
                    else
                        f.Close();
                });
                next();
            });
            // Any open session is ended first, so that Authenticate asks again.
            if (BlueFilesContext.MainContext.Authenticated)
                BlueFilesContext.MainContext.Disconnect();
            BlueFilesContext.MainContext.Authenticate();
            // Null when no error was ever shown.
            return error;
        }

        [Fact]
        public void RightPasswordSignsInAndTheRibbonShowsTheLogin()
        {
            // The extra keys set the account's policy, which is checked after sign-in.
            Addin.Account("alice@example.com", "password=Secret-123", "OutlookExcludedDomains=partner.example", "MaxFileSize=1000", "ForceCommonLinkPassword=1");
            Assert.Null(Try("alice@example.com", "Secret-123"));
            Assert.True(BlueFilesContext.MainContext.Authenticated);
            Assert.Equal(Resources.Disconnect + " - alice@example.com", Addin.Ribbon.LocalizedLabel(Addin.Control("ConnectHome", Addin.App.ActiveExplorer())));
            // The account's policy is what the add-in now holds.
            Assert.Equal(new[] { "partner.example" }, BlueFilesContext.MainContext.ExcludedDomains);
            Assert.Equal(1000UL, BlueFilesContext.MainContext.MaxFileSize);
            Assert.True(BlueFilesContext.MainContext.ForceCommonLinkPassword);

            // The same ribbon control now signs out.
            Addin.Ribbon.connectAction(Addin.Control("ConnectHome", Addin.App.ActiveExplorer()));
            Assert.False(BlueFilesContext.MainContext.Authenticated);
        }

        [Fact]
        public void WrongPasswordKeepsTheFormWithTheBadPasswordMessage()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            Assert.Equal(Resources.BadLoginPwd, Try("bob@example.com", "wrong"));
            Assert.False(BlueFilesContext.MainContext.Authenticated);
        }

        [Fact]
        public void TotpAccountSignsInWithTheRightCodeOnly()
        {
            Addin.Account("carol@example.com", "password=Secret-123", "totp=123456");
            // A wrong code leaves the message asking for a code, and the session stays closed.
            Assert.Equal(Resources.NeedTOTP, Try("carol@example.com", "Secret-123", "654321"));
            Assert.False(BlueFilesContext.MainContext.Authenticated);
            Try("carol@example.com", "Secret-123", "123456");
            Assert.True(BlueFilesContext.MainContext.Authenticated);
        }
    }
}
