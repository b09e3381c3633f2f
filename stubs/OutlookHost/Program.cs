// Stand-in for Outlook the program: loads the add-in as VSTO would (ThisAddIn, ribbon XMLs, onLoad), runs the
// Windows Forms message loop and takes typed commands, one a line, from standard input (see Usage below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    static class Program
    {
        const string Usage = "commands: compose | inline [close] | to|cc|bcc|subject|body <text> | attach <path> | receive <file.html> | read | explorer | close"
            + " | click|toggle <id> | label|enabled|pressed|visible|image|content <id> | send | options | invalidated | mails | forms"
            + " | set <Form>.<control> <text> | press <Form>.<control> (control: name, text or Type#n) | wait <ms> | quit";
        static readonly XNamespace ns = "http://schemas.microsoft.com/office/2009/07/customui";
        static readonly string[] RibbonIds = { "Microsoft.Outlook.Mail.Compose", "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Read" };
        static readonly Dictionary<string, XDocument> ribbonXml = new Dictionary<string, XDocument>();
        static Outlook.Application app;
        static OutlookAddinFromAPI.ThisAddIn addin;
        static object ribbon;
        static Control invoker;
        static readonly HostRibbonUI ribbonUI = new HostRibbonUI();
        static volatile bool modalOpen;

        [STAThread]
        static int Main(string[] args)
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Error(e.Exception);
            invoker = new Control();
            invoker.CreateControl();
            IntPtr forceHandle = invoker.Handle;

            app = new Outlook.Application();
            Thread reader = new Thread(ReadCommands) { IsBackground = true };
            reader.Start();
            Application.Run();
            return 0;
        }

        sealed class Services : IServiceProvider
        {
            public object GetService(Type serviceType) { return serviceType == typeof(Outlook.Application) ? app : null; }
        }

        /// <summary>
        /// Invalidate only counts calls and InvalidateControl only records the id, for the
        /// invalidated command to report and reset. No callback is run again because of them. In
        /// Office, an invalidated control has its get callbacks called again when the ribbon next
        /// shows it. Here Describe and Pressed call the getters anew on every query instead.
        /// </summary>
        sealed class HostRibbonUI : IRibbonUI
        {
            public int Invalidations;
            public readonly HashSet<string> InvalidatedControls = new HashSet<string>();
            public void Invalidate() { Invalidations++; }
            public void InvalidateControl(string ControlID) { InvalidatedControls.Add(ControlID); }
        }

        sealed class RibbonControl : IRibbonControl
        {
            public string Id { get; set; }
            public object Context { get; set; }
            public string Tag { get; set; }
        }

        /// <summary>The add-in's start, as the first command: a login form that it opens takes commands as any modal dialog does.</summary>
        static void Start()
        {
            addin = new OutlookAddinFromAPI.ThisAddIn(new Microsoft.Office.Tools.Outlook.Factory(), new Services());
            addin.HostStart();
            ribbon = addin.HostRibbon();
            foreach (string id in RibbonIds)
            {
                string xml = ((IRibbonExtensibility)ribbon).GetCustomUI(id);
                if (xml == null)
                    continue;
                XDocument doc = XDocument.Parse(xml);
                ribbonXml[id] = doc;
                string onLoad = (string)doc.Root.Attribute("onLoad");
                if (onLoad != null)
                    Call(onLoad, ribbonUI);
            }
            Console.WriteLine("ready");
        }

        /// <summary>Runs the start, then each line, on the UI thread (see RunOnUi).</summary>
        static void ReadCommands()
        {
            RunOnUi(Start);
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("wait "))
                {
                    Thread.Sleep(int.Parse(line.Substring(5).Trim()));
                    continue;
                }
                if (line == "quit")
                    break;
                string command = line;
                RunOnUi(() => Execute(command));
            }
            invoker.Invoke((MethodInvoker)(() =>
            {
                try { addin.HostStop(); }
                catch (Exception e) { Error(e); }
            }));
            Console.Out.Flush();
            Environment.Exit(0);
        }

        /// <summary>Runs an action on the UI thread; returns when it is done or a modal dialog waits for input.</summary>
        static void RunOnUi(MethodInvoker action)
        {
            ManualResetEventSlim done = new ManualResetEventSlim();
            invoker.BeginInvoke((MethodInvoker)(() =>
            {
                try { action(); }
                catch (Exception e) { Error(e); }
                finally { done.Set(); }
            }));
            DateTime modalSince = DateTime.MaxValue;
            while (!done.Wait(100))
            {
                ManualResetEventSlim probe = new ManualResetEventSlim();
                invoker.BeginInvoke((MethodInvoker)(() =>
                {
                    modalOpen = Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible);
                    probe.Set();
                }));
                if (probe.Wait(200) && modalOpen)
                {
                    if (modalSince == DateTime.MaxValue)
                        modalSince = DateTime.Now;
                    else if (DateTime.Now - modalSince > TimeSpan.FromSeconds(1))
                        break;
                }
                else
                    modalSince = DateTime.MaxValue;
            }
        }

        static void Error(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message.Replace('\n', ' '));
        }

        static void Execute(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            Outlook.Explorer explorer = app.ActiveExplorer();
            switch (verb)
            {
                case "compose":
                    Outlook.MailItem draft = app.CreateItem(Outlook.OlItemType.olMailItem);
                    draft.Display();
                    Console.WriteLine("compose");
                    break;
                case "inline":
                    if (arg == "close")
                        explorer.CloseInlineResponse();
                    else
                        explorer.StartInlineResponse(app.CreateItem(Outlook.OlItemType.olMailItem));
                    Console.WriteLine("inline " + (explorer.ActiveInlineResponse == null ? "closed" : "compose"));
                    break;
                case "to": ComposeMail().To = arg; Console.WriteLine("ok"); break;
                case "cc": ComposeMail().CC = arg; Console.WriteLine("ok"); break;
                case "bcc": ComposeMail().BCC = arg; Console.WriteLine("ok"); break;
                case "subject": ComposeMail().Subject = arg; Console.WriteLine("ok"); break;
                case "body":
                    if (arg.StartsWith("<"))
                        ComposeMail().HTMLBody = arg;
                    else
                        ComposeMail().Body = arg;
                    Console.WriteLine("ok");
                    break;
                case "attach":
                    Outlook.Attachment att = ComposeMail().Attachments.Add(Path.GetFullPath(arg));
                    Console.WriteLine("attached " + att.FileName + " " + att.Size);
                    break;
                case "receive":
                    Receive(arg);
                    break;
                case "read":
                    if (explorer.Selection.Count == 0)
                        throw new InvalidOperationException("no mail selected");
                    ((Outlook.MailItem)explorer.Selection[1]).Display();
                    Console.WriteLine("read");
                    break;
                case "explorer":
                    explorer.Activate();
                    Console.WriteLine("explorer");
                    break;
                case "close":
                    Outlook.Inspector inspector = app.ActiveInspector();
                    if (inspector == null)
                        throw new InvalidOperationException("no open inspector");
                    inspector.Close(Outlook.OlInspectorClose.olDiscard);
                    Console.WriteLine("closed");
                    break;
                case "click":
                case "toggle":
                    Click(arg, verb == "toggle");
                    break;
                case "label":
                case "enabled":
                case "pressed":
                case "visible":
                case "image":
                case "content":
                    Console.WriteLine(Describe(verb, arg));
                    break;
                case "send":
                    Outlook.MailItem mail = ComposeMail();
                    mail.Send();
                    Console.WriteLine(mail.Sent ? "sent" : mail.Parent != null && mail.Parent.Name == "Deleted Items" ? "cancelled (mail deleted)" : "cancelled");
                    break;
                case "options":
                    ShowOptions();
                    break;
                case "invalidated":
                    Console.WriteLine("invalidate " + ribbonUI.Invalidations + ", controls: " + string.Join(" ", ribbonUI.InvalidatedControls));
                    ribbonUI.Invalidations = 0;
                    ribbonUI.InvalidatedControls.Clear();
                    break;
                case "mails":
                    foreach (Outlook.OlDefaultFolders f in Enum.GetValues(typeof(Outlook.OlDefaultFolders)))
                        foreach (Outlook.MailItem m in app.Session.GetDefaultFolder(f).Items)
                            Console.WriteLine(string.Join(" | ", m.Parent.Name, m.Subject, m.To, Regex.Replace(m.HTMLBody ?? "", @"\s+", " ").PadRight(80).Substring(0, 80).TrimEnd()));
                    Console.WriteLine("end");
                    break;
                case "forms":
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        Console.WriteLine(FormName(form) + (form.Modal ? " (modal)" : "") + " \"" + form.Text + "\": " + MessageBoxText(form)
                            + string.Join(", ", AllControls(form).Where(c => c.Visible && (c.Name.Length > 0 || c.Text.Length > 0))
                                .Select(c => (c.Name.Length > 0 ? c.Name : c.GetType().Name) + "=\"" + (c is WebBrowser ? ((WebBrowser)c).DocumentText : c.Text).Replace("\n", " ").Replace("\r", "") + "\"")));
                    Console.WriteLine("end");
                    break;
                case "set":
                    int sep = arg.IndexOf(' ');
                    SetControl(FindControl(sep < 0 ? arg : arg.Substring(0, sep)), sep < 0 ? "" : arg.Substring(sep + 1));
                    Console.WriteLine("ok");
                    break;
                case "press":
                    Press(FindControl(arg));
                    Console.WriteLine("ok");
                    break;
                default:
                    Console.WriteLine("error: unknown command '" + verb + "'; " + Usage);
                    break;
            }
        }

        static Outlook.MailItem ComposeMail()
        {
            Outlook.Inspector inspector = app.ActiveInspector();
            Outlook.MailItem mail = inspector == null ? null : inspector.CurrentItem as Outlook.MailItem;
            if (app.ActiveWindow() is Outlook.Explorer && app.ActiveExplorer().ActiveInlineResponse != null)
                mail = app.ActiveExplorer().ActiveInlineResponse;
            if (mail == null || mail.Sent)
                throw new InvalidOperationException("no active compose window (use 'compose' or 'inline')");
            return mail;
        }

        static void Receive(string file)
        {
            string html = File.ReadAllText(file);
            Outlook.MailItem mail = app.CreateItem(Outlook.OlItemType.olMailItem);
            Match title = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            mail.Subject = title.Success ? System.Net.WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : Path.GetFileNameWithoutExtension(file);
            mail.HTMLBody = html;
            mail.To = app.Session.CurrentUser.Address;
            mail.Sent = true;
            mail.ReceivedTime = DateTime.Now;
            mail.Move(app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox));
            Outlook.Explorer explorer = app.ActiveExplorer();
            explorer.ClearSelection();
            explorer.AddToSelection(mail);
            Console.WriteLine("received " + mail.Subject);
        }

        /// <summary>The ribbon XML of the active window and that window (the control's Context).</summary>
        static XDocument ActiveRibbon(out object context)
        {
            context = app.ActiveWindow();
            Outlook.Inspector inspector = context as Outlook.Inspector;
            // Only three ribbons are known here. An inspector whose mail is sent gets the read
            // ribbon, an inspector on an unsent mail gets the compose ribbon, and every other
            // window gets the explorer ribbon. Office instead asks the add-in for a ribbon per
            // item and window type.
            string id = inspector == null ? RibbonIds[1] : ((Outlook.MailItem)inspector.CurrentItem).Sent ? RibbonIds[2] : RibbonIds[0];
            XDocument doc;
            if (!ribbonXml.TryGetValue(id, out doc))
                throw new InvalidOperationException("the add-in has no ribbon for " + id);
            return doc;
        }

        /// <summary>The control by id in the active window's ribbon, or in a dynamic menu's content.</summary>
        static XElement FindRibbonControl(string id, out RibbonControl control)
        {
            object context;
            XDocument doc = ActiveRibbon(out context);
            control = new RibbonControl { Id = id, Context = context };
            XElement element = doc.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == id);
            if (element != null)
            {
                control.Tag = (string)element.Attribute("tag");
                return element;
            }
            foreach (XElement menu in doc.Descendants(ns + "dynamicMenu").Where(m => m.Attribute("getContent") != null))
            {
                string xml = (string)Call((string)menu.Attribute("getContent"), new RibbonControl { Id = (string)menu.Attribute("id"), Context = context });
                element = xml == null ? null : XDocument.Parse(xml).Descendants().FirstOrDefault(e => (string)e.Attribute("id") == id);
                if (element != null)
                {
                    control.Tag = (string)element.Attribute("tag");
                    return element;
                }
            }
            throw new InvalidOperationException("no control '" + id + "' in the active window's ribbon");
        }

        static void Click(string id, bool toggle)
        {
            RibbonControl control;
            XElement element = FindRibbonControl(id, out control);
            string onAction = (string)element.Attribute("onAction");
            if (onAction == null)
                throw new InvalidOperationException("'" + id + "' has no onAction");
            MethodInfo method = Method(onAction, -1);
            if (method.GetParameters().Length == 2)
            {
                bool pressed = Pressed(element, control);
                Invoke(method, control, !pressed);
                Console.WriteLine((toggle ? "toggled " : "clicked ") + id + " " + (!pressed).ToString().ToLower());
            }
            else
            {
                Invoke(method, control);
                Console.WriteLine("clicked " + id);
            }
        }

        static bool Pressed(XElement element, RibbonControl control)
        {
            string getPressed = (string)element.Attribute("getPressed");
            return getPressed != null ? (bool)Call(getPressed, control) : (string)element.Attribute("pressed") == "true";
        }

        static string Describe(string what, string id)
        {
            RibbonControl control;
            XElement element = FindRibbonControl(id, out control);
            string getter = (string)element.Attribute(what == "content" ? "getContent" : "get" + char.ToUpper(what[0]) + what.Substring(1));
            object value = getter != null ? Call(getter, control) : null;
            switch (what)
            {
                case "label":
                    return getter != null ? (string)value ?? "" : (string)element.Attribute("label") ?? "";
                case "pressed":
                    return Pressed(element, control).ToString().ToLower();
                case "enabled":
                case "visible":
                    return (getter != null ? (bool)value : (string)element.Attribute(what) != "false").ToString().ToLower();
                case "image":
                    System.Drawing.Image image = value as System.Drawing.Image;
                    if (image != null)
                        return "image " + image.Width + "x" + image.Height;
                    return (string)element.Attribute("imageMso") ?? (string)element.Attribute("image") ?? "none";
                default:
                    return getter != null ? (string)value ?? "" : "";
            }
        }

        static MethodInfo Method(string name, int parameters)
        {
            MethodInfo method = ribbon.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && (parameters < 0 || m.GetParameters().Length == parameters));
            if (method == null)
                throw new MissingMethodException(ribbon.GetType().Name, name);
            return method;
        }

        static object Call(string name, params object[] args)
        {
            return Invoke(Method(name, args.Length), args);
        }

        static object Invoke(MethodInfo method, params object[] args)
        {
            try
            {
                return method.Invoke(ribbon, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Outlook shows the pages added in OptionsPagesAdd as tabs of one modal dialog. Here each
        /// page gets a modeless form of its own, named after the page's type so that set and press
        /// can reach it. Apply calls PropertyPage.Apply only while the page reports Dirty.
        /// </summary>
        static void ShowOptions()
        {
            Outlook.PropertyPages pages = app.RaiseOptionsPagesAdd();
            foreach (UserControl page in pages)
            {
                Form form = new Form { Name = page.GetType().Name, Text = "Options", ClientSize = new System.Drawing.Size(page.Width, page.Height + 36) };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button ok = new Button { Name = "OK", Text = "OK" };
                Button apply = new Button { Name = "Apply", Text = "Apply" };
                Button cancel = new Button { Name = "Cancel", Text = "Cancel" };
                Outlook.PropertyPage propertyPage = page as Outlook.PropertyPage;
                apply.Click += (s, e) => { if (propertyPage != null && propertyPage.Dirty) propertyPage.Apply(); };
                ok.Click += (s, e) => { apply.PerformClick(); form.Close(); };
                cancel.Click += (s, e) => form.Close();
                buttons.Controls.AddRange(new Control[] { cancel, apply, ok });
                page.Dock = DockStyle.Fill;
                form.Controls.Add(page);
                form.Controls.Add(buttons);
                form.Show();
                Console.WriteLine("options " + form.Name);
            }
        }

        static string FormName(Form form)
        {
            return form.Name.Length > 0 ? form.Name : form.GetType().Name;
        }

        /// <summary>Mono's message box draws its text itself: read it from the form.</summary>
        static string MessageBoxText(Form form)
        {
            FieldInfo text = form.GetType().Name == "MessageBoxForm" ? form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) : null;
            return text == null ? "" : "text=\"" + ((string)text.GetValue(form) ?? "").Replace("\n", " ").Replace("\r", "") + "\", ";
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        /// <summary>"Form.control": a form by name, type or title; a control by name, text (without '&') or "Type#n" (n-th visible of that type).</summary>
        static Control FindControl(string path)
        {
            int dot = path.IndexOf('.');
            if (dot < 0)
                throw new ArgumentException("expected <Form>.<control>");
            string formName = path.Substring(0, dot), controlName = path.Substring(dot + 1);
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => FormName(f) == formName || f.GetType().Name == formName || f.Text == formName);
            if (form == null)
                throw new InvalidOperationException("no open form '" + formName + "'");
            Control control = AllControls(form).FirstOrDefault(c => c.Name == controlName)
                ?? AllControls(form).FirstOrDefault(c => c.Visible && c.Text.Replace("&", "") == controlName)
                ?? AllControls(form).Where(c => c.Visible && controlName.StartsWith(c.GetType().Name + "#"))
                    .ElementAtOrDefault(int.TryParse(controlName.Substring(controlName.IndexOf('#') + 1), out int n) ? n : -1);
            if (control == null)
                throw new InvalidOperationException("no control '" + controlName + "' on " + formName);
            return control;
        }

        static void SetControl(Control control, string text)
        {
            if (control is CheckBox)
                ((CheckBox)control).Checked = text == "true" || text == "1";
            else if (control is NumericUpDown)
                ((NumericUpDown)control).Value = decimal.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            else if (control is ComboBox && ((ComboBox)control).Items.Contains(text))
                ((ComboBox)control).SelectedItem = text;
            else if (control is TreeView)
            {
                TreeNodeCollection nodes = ((TreeView)control).Nodes;
                TreeNode node = null;
                foreach (string part in text.Split('/'))
                {
                    if (node != null)
                        node.Expand();
                    node = nodes.Cast<TreeNode>().First(n => n.Text == part);
                    nodes = node.Nodes;
                }
                ((TreeView)control).SelectedNode = node;
            }
            else if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDownList)
                ((ComboBox)control).SelectedIndex = int.Parse(text);
            else
            {
                // Setting Text raises TextChanged but no key events, unlike real typing. Focus
                // comes first so that the control's focus events run as they would for a user.
                control.Focus(); // as typed by the user
                control.Text = text;
            }
        }

        /// <summary>A left mouse click: Click (where a check box or radio button checks itself), then MouseClick.</summary>
        static void Press(Control control)
        {
            if (!control.Enabled)
                throw new InvalidOperationException(control.Name + " is disabled");
            // Unlike a click through Windows, no MouseDown or MouseUp is raised and focus does not
            // move. OnClick and OnMouseClick are called directly with a left click at the
            // control's centre, e.g. (40, 12) for an 80 by 24 button.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, control.Width / 2, control.Height / 2, 0);
            foreach (string handler in new[] { "OnClick", "OnMouseClick" })
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { click });
        }
    }
}
