/*
 * Drives the add-in's transfer reader and its file browsers end to end. Each test sets up accounts
 * and a stored transfer, then steers the dialogs that will appear through callbacks registered
 * before the action that opens them. Transfer sends the secure mail, rewrites keys in its stored
 * transfer.txt and signs the recipient in. Show or TransferTests.Open then brings up the reader
 * inside Guarded, which closes leftover dialogs after Addin.Patience so a stuck step ends the test
 * instead of hanging it. Reflection reaches private fields and protected event raisers, and the
 * list helpers match file rows and breadcrumb segments by their decoded names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
using OutlookAddinFromAPI.Properties;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class ReaderTests
    {
        /// <summary>
        /// Root of the server's on-disk data, which the tests read and edit directly: transfers,
        /// stored mail and accounts all sit under it.
        /// </summary>
        static readonly string ServerDir = Path.Combine(Addin.ServiceDir, Addin.Server);
        /// <summary>
        /// Used by every reflection call here, so private and protected instance members such as
        /// OnClick or msgbox_text are found as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Reads an instance field of any visibility by name. A misspelt name makes GetField return
        /// null, and the call then throws NullReferenceException rather than returning null.
        /// </summary>
        static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>Clicks a control as the mouse does: its Click, then its MouseClick.</summary>
        static void Click(Control c)
        {
            // OnClick and OnMouseClick are protected, hence the reflection; the MouseEventArgs
            // describe one left click at point (1,1).
            typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
            typeof(Control).GetMethod("OnMouseClick", Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>
        /// File rows currently shown in the browser's FileTreePanel, in the panel's control order;
        /// other child controls of the panel are ignored.
        /// </summary>
        static BlueFilesEntry[] Listed(Control browser)
        {
            return Addin.Find(browser, "FileTreePanel").Controls.OfType<BlueFilesEntry>().ToArray();
        }

        static string[] Names(Control browser)
        {
            // Entry names are URL-unescaped and lose any trailing slash, so a name such as
            // "Projets/" compares as "Projets".
            return Listed(browser).Select(b => Uri.UnescapeDataString(b.Entry.name).TrimEnd('/')).ToArray();
        }

        static BlueFilesEntry Entry(Control browser, string name)
        {
            // Single throws when no row or more than one row matches, which fails the test at that
            // point.
            return Listed(browser).Single(b => Uri.UnescapeDataString(b.Entry.name).TrimEnd('/') == name);
        }

        static string[] Crumbs(Control browser)
        {
            // Texts of the breadcrumb segments in layout order; the breadcrumb test expects the
            // home segment first.
            return Addin.Find(browser, "CurrentPathLayout").Controls.OfType<EntryPathSegment>().Select(s => s.Text).ToArray();
        }

        /// <summary>Reads the next message box, closes it, then hands its text on.</summary>
        static void OnMessage(Action<string> seen)
        {
            // Assigned inside the condition so that the action works on the very form that
            // satisfied it.
            Form box = null;
            // A form counts only once it is shown and when its type is nested in MessageBox; the
            // first such open form is taken.
            Addin.When(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => Addin.Shown(f) && f.GetType().DeclaringType == typeof(MessageBox))) != null, () =>
            {
                // The text comes from the form's private msgbox_text field and is read before the
                // form is closed.
                string text = (string)Field(box, "msgbox_text");
                // The box is closed before seen runs, so the callback carries on with the box no
                // longer open.
                box.Close();
                seen(text);
            });
        }

        /// <summary>Alice sends bob a secure mail, the stored transfer.txt gets the given lines, and bob signs in.</summary>
        static string Transfer(string subject, Action<MailItem> prepare, params string[] edits)
        {
            // The recipient's account is created first, because the sign-in at the end uses it.
            Addin.Account("bob@example.com", "password=Secret-123");
            // SendSecure returns the stored transfer's directory; its file name serves as the
            // transfer's token in Show and in the link test.
            string transfer = TransferTests.SendSecure("bob@example.com", subject, prepare);
            string file = Path.Combine(transfer, "transfer.txt");
            // Each line is replaced by the first edit that has the same key before '=', so
            // "expiry=1" replaces whatever expiry line is stored. An edit whose key matches no
            // line is dropped, not appended. A line without '=' is keyed by its whole text.
            File.WriteAllLines(file, File.ReadAllLines(file).Select(l => edits.FirstOrDefault(e => e.Split('=')[0] == l.Split('=')[0]) ?? l));
            SignInTests.Try("bob@example.com", "Secret-123");
            return transfer;
        }

        /// <summary>Runs the opening of a modal dialog; true when all closed by themselves (once the
        /// patience runs out the add-in's dialogs still open are closed, so a fault cannot hang).</summary>
        static bool Guarded(Action open)
        {
            // left records that a dialog had to be closed by force; done is set once open returns,
            // whichever way it ends.
            bool left = false, done = false;
            DateTime end = DateTime.Now.Add(Addin.Patience);
            // All the work happens in this condition; the action does nothing.
            Addin.When(() =>
            {
                // Before the deadline, and at any time after open has returned, the condition only
                // reports done.
                if (done || DateTime.Now < end)
                    return done;
                // Past the deadline, each check closes one dialog, innermost first, and keeps
                // going while something was closed; once nothing is left open it ends.
                bool closed = CloseLast();
                left |= closed;
                return !closed;
            }, () => { });
            try
            {
                open();
            }
            catch
            {
                // If opening throws, every remaining dialog of the add-in is closed before the
                // exception is rethrown, so no dialog stays open for the next test.
                while (CloseLast()) { }
                throw;
            }
            finally
            {
                // Set in finally so that the watcher stops after either outcome.
                done = true;
            }
            return !left;
        }

        /// <summary>Closes the innermost dialog of the add-in still open, if any.</summary>
        static bool CloseLast()
        {
            // Innermost is taken to mean the last match in OpenForms. Disposed forms are skipped,
            // and only the reader, restore, password and message-box forms are ever touched.
            Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.IsDisposed && (f is TransferReader || f is RestoreAccess || f is AskPassword || f.GetType().DeclaringType == typeof(MessageBox)));
            last?.Close();
            // Tells Guarded whether anything was closed, which ends its loops once nothing is
            // left.
            return last != null;
        }

        /// <summary>Opens bob's notification in the reader, which shows until it closes.</summary>
        static bool Show(string transfer)
        {
            // Hands the notification that the server stored for the recipient, a file named after
            // the transfer token, to the receiving path. The reader is then opened through the
            // ribbon control LorvoNoOpen in the active explorer.
            TransferTests.Receive(File.ReadAllText(Path.Combine(ServerDir, "mail", "bob@example.com", Path.GetFileName(transfer) + ".html")));
            return Guarded(() => Addin.Ribbon.OpenBlueFiles(Addin.Control("LorvoNoOpen", Addin.App.ActiveExplorer())));
        }

        [Fact]
        public void PasswordTransferAsksForItRefusesAWrongOneAndOpensWithTheRightOne()
        {
            // Rewriting the password key in the stored transfer makes the reader ask for it.
            string transfer = Transfer("Confidentiel", null, "password=Pa55-word!");
            string refused = null, title = null;
            // Registered before the reader opens. It first tries a wrong password. Once the
            // refusal message has been read and closed and the password box is enabled again, it
            // enters the right one.
            Addin.OnForm<AskPassword>(ask =>
            {
                Addin.Set(ask, "PasswordTxt", "wrong");
                Addin.Press(ask, "ConfirmBtn");
                OnMessage(text =>
                {
                    refused = text;
                    Addin.When(() => Addin.Find(ask, "PasswordTxt").Enabled, () =>
                    {
                        Addin.Set(ask, "PasswordTxt", "Pa55-word!");
                        Addin.Press(ask, "ConfirmBtn");
                    });
                });
            });
            // The title is read only once no password dialog is open, which happens after the
            // right password is accepted. The assertion holds only if Guarded did not have to
            // close anything by force.
            Assert.True(Guarded(() => TransferTests.Open(transfer, "bob@example.com", reader => Addin.When(() => !Application.OpenForms.OfType<AskPassword>().Any(), () =>
            {
                title = Addin.Find(reader, "TransferObject").Text;
                reader.Close();
            }))));
            Assert.Equal("Mot de passe incorrect", refused);
            Assert.Equal("Confidentiel", title);
        }

        [Fact]
        public void ExpiredTransferSaysSoAndTheReaderCloses()
        {
            // With the expiry key rewritten, the test expects the expired message.
            string transfer = Transfer("Périmé", null, "expiry=1");
            string said = null;
            // Registered before Show, because Show does not return until the reader has closed.
            OnMessage(text => said = text);
            // True means the reader closed by itself, without Guarded stepping in.
            Assert.True(Show(transfer));
            Assert.Equal(Resources.ExpiredContent, said);
        }

        [Fact]
        public void ExpiredPasswordTransferSaysSoOnceThePasswordIsGiven()
        {
            // Both keys are rewritten, so the password is asked for first and the expiry is only
            // reported after it.
            string transfer = Transfer("Périmé", null, "password=Pa55-word!", "expiry=1");
            string said = null;
            Addin.OnForm<AskPassword>(ask =>
            {
                // The message comes while the dialog is up; without it the reader lists the files and the dialog closes.
                OnMessage(text => said = text);
                Addin.Set(ask, "PasswordTxt", "Pa55-word!");
                Addin.Press(ask, "ConfirmBtn");
                // Mono ignores Close on the reader that the dialog disables, so it is closed here once the dialog is gone.
                Addin.When(() => !ask.Visible, () => Application.OpenForms.OfType<TransferReader>().Last().Close());
            });
            Assert.True(Show(transfer));
            Assert.Equal(Resources.ExpiredContent, said);
        }

        [Fact]
        public void ObsoleteTransferOffersRestoreAndStoresTheRequest()
        {
            // The rewritten obsolete key is expected to bring up the restore dialog, which the
            // handler below answers.
            string transfer = Transfer("Ancien", null, "obsolete=1");
            string said = null;
            Addin.OnForm<RestoreAccess>(restore =>
            {
                // Waits for the message first: the request may end, and show it, within the click.
                OnMessage(text => said = text);
                Addin.Press(restore, "SendBtn");
            });
            Assert.True(Show(transfer));
            Assert.Equal(Resources.RestoreRequestSent, said);
            // Single fails if the request file holds more than one line; the line's fields are
            // tab-separated.
            string[] request = File.ReadAllLines(Path.Combine(transfer, "restore_requests.txt")).Single().Split('\t');
            // The first field is skipped; the remaining fields are the recipient who asked and the
            // transfer's sender, in that order.
            Assert.Equal(new[] { "bob@example.com", "alice@example.com" }, request.Skip(1));
        }

        [Fact]
        public void NextcloudPaneListsSearchesAndSendsTheChosenFile()
        {
            // Account returns the account's server directory; its nextcloud folder is the storage
            // the pane lists.
            string cloud = Path.Combine(Addin.Account("alice@example.com", "password=Secret-123"), "nextcloud");
            Directory.CreateDirectory(Path.Combine(cloud, "Projets"));
            File.WriteAllText(Path.Combine(cloud, "plan.txt"), "plan");
            byte[] quote = new byte[70000];
            // Seed 2 gives the same 70000 bytes on every run; the last assertion compares them
            // byte for byte with the transferred copy.
            new Random(2).NextBytes(quote);
            File.WriteAllBytes(Path.Combine(cloud, "Projets", "devis.bin"), quote);
            string[] listed = null, found = null;

            // The pane is driven inside SendSecure's prepare callback, so the chosen file is added
            // before the mail is sent.
            string transfer = TransferTests.SendSecure("bob@example.com", "Devis", mail =>
            {
                Addin.Ribbon.openNextcloud(Addin.Control("Nextcloud"));
                // The last matching pane is taken, which is the one the ribbon call just opened.
                var pane = ThisAddIn.singleton.CustomTaskPanes.Last(p => p.Control is NextcloudBrowser);
                Control browser = pane.Control;
                try
                {
                    // The root holds one folder and one file, so two rows mean the listing has
                    // loaded.
                    Addin.WaitFor(() => Listed(browser).Length == 2);
                    listed = Names(browser);
                    Control search = Addin.Find(browser, "SearchTxt");
                    // The search runs on typing only: the box takes the focus first, as a click on it gives.
                    browser.FindForm().Activate();
                    // Focus is requested again on every check until the box reports that it holds
                    // it.
                    Addin.WaitFor(() => search.Focus() && search.Focused);
                    search.Text = "devis";
                    // devis.bin sits inside Projets, so the search also looks into subfolders.
                    Addin.WaitFor(() => Names(browser).SequenceEqual(new[] { "devis.bin" }));
                    found = Names(browser);
                    // Selects the row through its checkbox; AddBtn then adds the selection to the
                    // mail.
                    Click(Entry(browser, "devis.bin").SelectCB);
                    Addin.Press(browser, "AddBtn");
                }
                finally
                {
                    // Closing in finally keeps a failed step from leaving the pane open.
                    Addin.Press(browser, "CloseBtn");
                }
            });
            // Expected order: the folder first, then the file.
            Assert.Equal(new[] { "Projets", "plan.txt" }, listed);
            Assert.Equal(new[] { "devis.bin" }, found);
            Assert.Equal(quote, File.ReadAllBytes(Path.Combine(transfer, "content", "devis.bin")));
        }

        [Fact]
        public void ClearedNextcloudSearchShowsTheFolderOpenBeforeIt()
        {
            // Same tree as the previous test, but the mail is composed by hand and nothing is
            // sent.
            string cloud = Path.Combine(Addin.Account("alice@example.com", "password=Secret-123"), "nextcloud");
            Directory.CreateDirectory(Path.Combine(cloud, "Projets"));
            File.WriteAllText(Path.Combine(cloud, "plan.txt"), "plan");
            File.WriteAllText(Path.Combine(cloud, "Projets", "devis.bin"), "devis");
            SignInTests.Try("alice@example.com", "Secret-123");
            Addin.Compose();
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            Addin.Ribbon.openNextcloud(Addin.Control("Nextcloud"));
            Control browser = ThisAddIn.singleton.CustomTaskPanes.Last(p => p.Control is NextcloudBrowser).Control;
            Control search = Addin.Find(browser, "SearchTxt"), loader = Addin.Find(browser, "ProgressLoader");
            // Repeats the focusing steps of the previous test before each change of text.
            Action<string> type = text =>
            {
                browser.FindForm().Activate();
                Addin.WaitFor(() => search.Focus() && search.Focused);
                search.Text = text;
            };
            string[] reopened, cleared;
            try
            {
                // Two root rows mean the first listing has finished.
                Addin.WaitFor(() => Listed(browser).Length == 2);
                // A folder opened from the results, then a new search there: clearing it comes back to that folder.
                type("proj");
                Addin.WaitFor(() => Names(browser).SequenceEqual(new[] { "Projets" }));
                // Opening Projets from the results lists devis.bin. This folder is where clearing
                // the later search is expected to return.
                Click(Entry(browser, "Projets").NameLabel);
                Addin.WaitFor(() => Names(browser).SequenceEqual(new[] { "devis.bin" }));
                type("plan");
                Addin.WaitFor(() => Names(browser).SequenceEqual(new[] { "plan.txt" }));
                type("");
                // Once the loader hides, the listing reflects the cleared search.
                Addin.WaitFor(() => !loader.Visible);
                reopened = Names(browser);
                // Typed, then cleared before the search runs (500 ms after the last key): the folder stays listed.
                type("plan");
                // Set directly, without the focusing steps, right after the typed text.
                search.Text = "";
                // 1000 ms is twice the 500 ms delay, so any search still pending would have run
                // before the check.
                Task searchDue = Task.Delay(1000);
                Addin.WaitFor(() => searchDue.IsCompleted && !loader.Visible);
                cleared = Names(browser);
            }
            finally
            {
                Addin.Press(browser, "CloseBtn");
            }
            Assert.Equal(new[] { "devis.bin" }, reopened);
            Assert.Equal(new[] { "devis.bin" }, cleared);
        }

        [Fact]
        public void ReceivedFilesUploadIntoANewNextcloudFolder()
        {
            string file = Path.Combine(Addin.Root, "recu.txt");
            File.WriteAllText(file, "à garder");
            string transfer = Transfer("Pièces", mail => mail.Attachments.Add(file));
            // Created empty, so after the new folder is made exactly one row is listed.
            string cloud = Path.Combine(ServerDir, "accounts", "bob@example.com", "nextcloud");
            Directory.CreateDirectory(cloud);
            bool uploaded = false;

            // The steps chain through Addin.When callbacks. If one never happens, Guarded closes
            // the reader after the patience runs out, and uploaded stays false for the assertion
            // below.
            Guarded(() => TransferTests.Open(transfer, "bob@example.com", reader =>
            {
                Addin.Press(reader, "ShowAttachmentBtn");
                // The reader's attachment browser, and later its cloud browser, are reached
                // through private fields.
                Control attachments = (Control)Field(reader, "attachmentBrowser");
                Addin.Press(attachments, "DownloadToNextcloud");
                Click(Entry(attachments, "recu.txt").SelectCB);
                // Picking recu.txt and pressing NextcloudSelect brings up the browser that the
                // next lines wait for.
                Addin.Press(attachments, "NextcloudSelect");
                Control browser = (Control)Field(reader, "nextcloudBrowser");
                // A non-null FileStructure is taken as the browser having loaded its root.
                Addin.When(() => Field(browser, "FileStructure") != null, () =>
                {
                    Click(Addin.Find(browser, "CreateDir"));
                    Addin.Set(browser, "CreateDirName", "Reçus");
                    Click(Addin.Find(browser, "CreateDirConfirm"));
                    Addin.When(() => Listed(browser).Length == 1, () =>
                    {
                        Click(Entry(browser, "Reçus").NameLabel);
                        // The last breadcrumb being the new folder, together with a visible
                        // SaveHere button, shows that the folder is open and can take the file.
                        Addin.When(() => Crumbs(browser).LastOrDefault() == "Reçus" && Addin.Find(browser, "SaveHere").Visible, () =>
                        {
                            Addin.Press(browser, "SaveHere");
                            // The field being cleared is taken as the end of the upload, after
                            // which the reader is closed.
                            Addin.When(() => Field(reader, "nextcloudBrowser") == null, () =>
                            {
                                uploaded = true;
                                reader.Close();
                            });
                        });
                    });
                });
            }));
            Assert.True(uploaded);
            Assert.Equal("à garder", File.ReadAllText(Path.Combine(cloud, "Reçus", "recu.txt")));
        }

        [Fact]
        public void TransferLinkMadeFromFilesGoesIntoTheMailAsALinkToItsToken()
        {
            Addin.Account("alice@example.com", "password=Secret-123");
            SignInTests.Try("alice@example.com", "Secret-123");
            string file = Path.Combine(Addin.Root, "lien.txt");
            File.WriteAllText(file, "par lien");
            string transfers = Path.Combine(ServerDir, "transfers");
            Directory.CreateDirectory(transfers);
            // Existing transfer directories are recorded so that the one this test creates can be
            // found by difference.
            string[] before = Directory.GetDirectories(transfers);
            MailItem mail = Addin.Compose();
            mail.HTMLBody = "<html><body><p>Voici le lien</p></body></html>";

            Addin.Ribbon.OpenTransferLink(Addin.Control("TransferLink"));
            var pane = ThisAddIn.singleton.CustomTaskPanes.Last(p => p.Control is TransferLinkPane);
            Addin.Set(pane.Control, "TransferTitle", "Plans");
            Control zone = Addin.Find(pane.Control, "TransferFileDropZone");
            // Raises the protected OnDragDrop with FileDrop data holding the file's path, as a
            // drop of that file would.
            typeof(Control).GetMethod("OnDragDrop", Any).Invoke(zone, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Addin.Press(pane.Control, "GenerateBtn");
            // Waits until the generated link has been written into the body.
            Addin.WaitFor(() => mail.HTMLBody.Contains("/link/"));
            Addin.Press(pane.Control, "CloseBtn");
            mail.GetInspector.Close(OlInspectorClose.olDiscard);

            // Single fails unless exactly one new transfer directory appeared.
            string transfer = Directory.GetDirectories(transfers).Except(before).Single();
            Assert.Equal("par lien", File.ReadAllText(Path.Combine(transfer, "content", "lien.txt")));
            // The href ends in the new transfer's directory name, which serves as its token; the
            // text typed earlier must also survive.
            Assert.Contains("<a href=\"https://" + Addin.Server + "/link/" + Path.GetFileName(transfer) + "\"", mail.HTMLBody);
            Assert.Contains("Voici le lien", mail.HTMLBody);
        }

        [Fact]
        public void BreadcrumbOpensTheClickedFolder()
        {
            string transfer = Transfer("Dossiers", null);
            // The folders are added to the transfer's content after it is stored, so the reader
            // lists docs beside message.html.
            Directory.CreateDirectory(Path.Combine(transfer, "content", "docs", "sub"));
            File.WriteAllText(Path.Combine(transfer, "content", "docs", "sub", "deep.txt"), "au fond");
            string[] inside = null, crumbs = null, back = null, root = null, rootCrumbs = null;
            BlueFilesEntry docs = null;

            Guarded(() => TransferTests.Open(transfer, "bob@example.com", reader =>
            {
                Control attachments = (Control)Field(reader, "attachmentBrowser");
                // The docs row is kept so the test can check afterwards that it was disposed.
                docs = Entry(attachments, "docs");
                // Names and crumbs are read straight after each click, so the test relies on the
                // listing being rebuilt within the click.
                Click(docs.NameLabel);
                Click(Entry(attachments, "sub").NameLabel);
                inside = Names(attachments);
                crumbs = Crumbs(attachments);
                Click(Addin.Find(attachments, "CurrentPathLayout").Controls.OfType<EntryPathSegment>().Single(s => s.Text == "docs"));
                back = Names(attachments);
                // The home segment is the one that has no entry.
                Click(Addin.Find(attachments, "CurrentPathLayout").Controls.OfType<EntryPathSegment>().Single(s => s.Entry == null));
                root = Names(attachments);
                rootCrumbs = Crumbs(attachments);
                reader.Close();
            }));
            Assert.Equal(new[] { "deep.txt" }, inside);
            Assert.Equal(new[] { Resources.Home, "docs", "sub" }, crumbs);
            Assert.Equal(new[] { "sub" }, back);
            Assert.Equal(new[] { "docs", "message.html" }, root);
            Assert.Equal(new[] { Resources.Home }, rootCrumbs);
            // The rows left are released, and only the row listed now follows the entry.
            Assert.True(docs.IsDisposed);
            Assert.Single(docs.Entry.Update.GetInvocationList());
        }

        [Fact]
        public void DownloadBarRepaintedInPartShowsItsWholeProgress()
        {
            // A 200-pixel bar at 500 of 1000 is painted into a bitmap, with only its first 40
            // pixels inside the clip.
            using (OutlookAddinFromAPI.ProgressBar bar = new OutlookAddinFromAPI.ProgressBar { Size = new Size(200, 8), Maximum = 1000, Value = 500 })
            using (Bitmap shot = new Bitmap(200, 8))
            using (Graphics g = Graphics.FromImage(shot))
            {
                Rectangle part = new Rectangle(0, 0, 40, 8);
                g.SetClip(part);
                // OnPaint is protected, so it is called through reflection, with the clipped area
                // as the paint rectangle.
                typeof(Control).GetMethod("OnPaint", Any).Invoke(bar, new object[] { new PaintEventArgs(g, part) });
                // x = 30 lies both inside the 40-pixel strip and inside the first half of the bar,
                // the part that 500 of 1000 covers.
                Assert.Equal(Color.FromArgb(54, 207, 255).ToArgb(), shot.GetPixel(30, 4).ToArgb());
            }
        }
    }
}
