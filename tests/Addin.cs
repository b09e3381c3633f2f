// Test support: starts the add-in once in the Outlook stand-in, as stubs/OutlookHost does, with a
// service folder and settings of its own, and drives the dialogs it opens.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using OutlookAddinFromAPI;
using Xunit.Sdk;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    public static class Addin
    {
        public const string Server = "api.securefiles.example";
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "bf-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string ServiceDir = Path.Combine(Root, "service");
        public static readonly Outlook.Application App;
        public static readonly Ribbon Ribbon;
        /// <summary>How long a wait lasts before it gives up: ample on a busy machine, reached only when a job is broken.</summary>
        public static readonly TimeSpan Patience = TimeSpan.FromMinutes(2);
        static readonly List<Timer> waits = new List<Timer>();

        static Addin()
        {
            Environment.SetEnvironmentVariable("BLUEFILES_SERVICE_DIR", ServiceDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Directory.CreateDirectory(Path.Combine(ServiceDir, Server, "accounts"));
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            App = new Outlook.Application();
            ThisAddIn addin = new ThisAddIn(new Factory(), new Services());
            addin.HostStart();
            Ribbon = (Ribbon)addin.HostRibbon();
            Ribbon.Ribbon_Load(new RibbonUI());
            LorvoNoSettings.SetIntSetting("VersionSetup", 1);
        }

        /// <summary>Writes an account of the service stand-in (key=value lines, see stubs/BlueFilesAPI/README.md).</summary>
        public static string Account(string login, params string[] lines)
        {
            string dir = Path.Combine(ServiceDir, Server, "accounts", login.ToLower());
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "account.txt"), lines);
            return dir;
        }

        /// <summary>Signs out, then signs in through the login form as a user would.</summary>
        public static void SignIn(string login, string password)
        {
            if (BlueFilesContext.MainContext.Authenticated)
                BlueFilesContext.MainContext.Disconnect();
            OnForm<LoginForm>(f =>
            {
                Set(f, "LoginTxt", login);
                Set(f, "PasswordTxt", password);
                Press(f, "LoginBtn");
            });
            BlueFilesContext.MainContext.Authenticate();
        }

        /// <summary>Runs the action on the first shown form of type T, from the UI loop a modal dialog runs.</summary>
        public static void OnForm<T>(Action<T> action) where T : Form
        {
            T form = null;
            When(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(Shown)) != null, () => action(form));
        }

        /// <summary>True once the form is on screen and active: before that, closing it can leave it half shown.</summary>
        public static bool Shown(Form form)
        {
            return form.Visible && Form.ActiveForm == form;
        }

        /// <summary>Runs the action once the condition holds, polled from the UI loop.</summary>
        public static void When(Func<bool> condition, Action action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!condition())
                    return;
                waits.Remove(timer);
                timer.Dispose();
                action();
            };
            waits.Add(timer);
            timer.Start();
        }

        /// <summary>Lets the UI loop run until the condition holds (or the patience runs out).</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.Add(Patience);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>Each test of the class runs on a UI thread as Outlook's, where the add-in's awaits come back; after it,
        /// the waits that it left are stopped and the windows that it left open are closed, so that none acts on the next test.</summary>
        public class LeavesNothingOpenAttribute : BeforeAfterTestAttribute
        {
            public override void Before(MethodInfo methodUnderTest)
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }

            public override void After(MethodInfo methodUnderTest)
            {
                waits.ForEach(t => t.Dispose());
                waits.Clear();
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToArray())
                    form.Close();
                foreach (Outlook.Inspector inspector in App.Inspectors)
                    inspector.Close(Outlook.OlInspectorClose.olDiscard);
            }
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        public static void Set(Control parent, string name, string text)
        {
            Find(parent, name).Text = text;
        }

        public static void Press(Control parent, string name)
        {
            Control c = Find(parent, name);
            if (c is CheckBox)
                ((CheckBox)c).Checked = !((CheckBox)c).Checked;
            else
                ((Button)c).PerformClick();
        }

        /// <summary>A new draft in its own compose window, with the context the ribbon gives it.</summary>
        public static Outlook.MailItem Compose()
        {
            Outlook.MailItem mail = App.CreateItem(Outlook.OlItemType.olMailItem);
            mail.Display();
            return mail;
        }

        public static IRibbonControl Control(string id, object context = null)
        {
            return new RibbonControl { Id = id, Context = context ?? App.ActiveWindow() };
        }

        class RibbonControl : IRibbonControl
        {
            public string Id { get; set; }
            public object Context { get; set; }
            public string Tag { get { return ""; } }
        }

        class RibbonUI : IRibbonUI
        {
            public void Invalidate() { }
            public void InvalidateControl(string ControlID) { }
        }

        class Services : IServiceProvider
        {
            public object GetService(Type serviceType) { return serviceType == typeof(Outlook.Application) ? App : null; }
        }
    }
}
