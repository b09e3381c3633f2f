using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
using Xunit;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class ComposeTests
    {
        static readonly string Transfers = Path.Combine(Addin.ServiceDir, Addin.Server, "transfers");

        /// <summary>
        /// Rewrites the account on every call, so policy lines from an earlier call are dropped:
        /// SignInAlice("MaxFileSize=100") leaves exactly the password line and that one line.
        /// </summary>
        static void SignInAlice(params string[] policy)
        {
            Addin.Account("alice@example.com", new[] { "password=Secret-123" }.Concat(policy).ToArray());
            SignInTests.Try("alice@example.com", "Secret-123");
        }

        static string NewFile(string name, long size = 10)
        {
            // A fresh GUID folder per file lets two files share a name, which
            // DraftAttachmentsSharingANameAreBothSent needs.
            string path = Path.Combine(Addin.Root, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // SetLength gives the file its size in bytes without writing any data.
            using (FileStream f = File.Create(path))
                f.SetLength(size);
            return path;
        }

        /// <summary>Sends the mail and returns the transfer it stored, or null.</summary>
        static string Send(MailItem mail)
        {
            // Snapshot of the existing transfers; an absent folder counts as none.
            string[] before = Directory.Exists(Transfers) ? Directory.GetDirectories(Transfers) : new string[0];
            mail.Send();
            // SingleOrDefault gives null when the send stored nothing, which the cancel tests
            // assert, and throws if more than one transfer appeared.
            return Directory.Exists(Transfers) ? Directory.GetDirectories(Transfers).Except(before).SingleOrDefault() : null;
        }

        static string Stored(string transfer, string key)
        {
            // Single throws unless exactly one line starts with "key="; for the line
            // "storage_delay=7" and key "storage_delay", Substring skips 14 characters and returns
            // "7".
            return File.ReadAllLines(Path.Combine(transfer, "transfer.txt")).Single(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        static T Pane<T>(MailItem mail) where T : UserControl
        {
            // Only a visible pane in the mail's own inspector counts, so a closed or hidden pane
            // reads as null.
            return ThisAddIn.singleton.CustomTaskPanes.Where(p => p.Visible && p.Window == mail.GetInspector).Select(p => p.Control).OfType<T>().SingleOrDefault();
        }

        static bool SecureSending()
        {
            // Addin.Control gives the control the active window as its context, so this reads the
            // state of the compose window displayed last.
            return Addin.Ribbon.IsSecureSending(Addin.Control("SendWithLorvoNo"));
        }

        /// <summary>Composes a mail under the given local setting and account policy (partner.example
        /// excluded); tells whether secure sending is on after each step: an excluded recipient, another
        /// recipient, an attachment.</summary>
        static bool[] AutoActivation(int local, params string[] policy)
        {
            // The excluded domain is appended after the caller's policy lines.
            SignInAlice(policy.Concat(new[] { "OutlookExcludedDomains=partner.example" }).ToArray());
            // The local setting is saved here and restored in the finally block, so later tests
            // see its first value.
            int saved = LorvoNoSettings.GetIntSetting("autoSetBlueFiles");
            LorvoNoSettings.SetIntSetting("autoSetBlueFiles", local);
            try
            {
                MailItem mail = Addin.Compose();
                // First an excluded recipient alone, then a normal one in its place, then an
                // attachment; each reading is taken right after its change.
                mail.To = "bob@partner.example";
                bool excluded = SecureSending();
                mail.To = "bob@example.com";
                bool recipient = SecureSending();
                mail.Attachments.Add(NewFile("a.txt"));
                bool attachment = SecureSending();
                // Discarded so that the next call starts in a new compose window.
                mail.GetInspector.Close(OlInspectorClose.olDiscard);
                return new[] { excluded, recipient, attachment };
            }
            finally
            {
                LorvoNoSettings.SetIntSetting("autoSetBlueFiles", saved);
            }
        }

        [Fact]
        public void AutoActivationFollowsTheLocalSettingUnlessTheAccountPolicySetsIt()
        {
            // Local 2 turns secure sending on with the first non-excluded recipient, 1 only once a
            // file is attached, and 0 never; the excluded recipient alone never turns it on.
            Assert.Equal(new[] { false, true, true }, AutoActivation(2));
            Assert.Equal(new[] { false, false, true }, AutoActivation(1));
            Assert.Equal(new[] { false, false, false }, AutoActivation(0));
            // An AutoSetBlueFiles policy line wins over the local value in both directions: 0
            // behaves as 2, and 2 behaves as 1.
            Assert.Equal(new[] { false, true, true }, AutoActivation(0, "AutoSetBlueFiles=2"));
            Assert.Equal(new[] { false, false, true }, AutoActivation(2, "AutoSetBlueFiles=1"));
        }

        [Fact]
        public void ExcludedRecipientShowsTheBannerWhoseBoxSendsSecurelyToAll()
        {
            // Both recipients get accounts; a recipient without one brings up the content password
            // dialog (see RecipientWithoutAccount…), which this test queues no handler for.
            Addin.Account("bob@partner.example", "password=Secret-123");
            Addin.Account("dave@example.com", "password=Secret-123");
            SignInAlice("OutlookExcludedDomains=partner.example");
            MailItem mail = Addin.Compose();
            var force = Addin.Control("ForceExcluded");
            // Secure sending is on before any recipient is typed, so the banner reacts to each
            // change of To.
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            mail.To = "dave@example.com";
            // A non-excluded recipient alone shows no banner.
            Assert.Null(Pane<ExcludedDomainsAlertPane>(mail));
            mail.To = "bob@partner.example; dave@example.com";
            ExcludedDomainsAlertPane banner = Pane<ExcludedDomainsAlertPane>(mail);
            Assert.NotNull(banner);

            // Press toggles the banner's box; the ribbon flag follows it, and unticking the flag
            // on the ribbon unticks the box, so the two stay in step.
            Addin.Press(banner, "ForceLorvoNoForAll");
            Assert.True(Addin.Ribbon.IsForceExcluded(force));
            Addin.Ribbon.ForceExcluded(force, false);
            Assert.False(((CheckBox)Addin.Find(banner, "ForceLorvoNoForAll")).Checked);
            Addin.Press(banner, "ForceLorvoNoForAll");
            // Ticking the box again also sets the flag in the mail's own context.
            Assert.True(Addin.Ribbon.GetBlueFilesContext(mail).ForceExcludedDomains);

            string transfer = Send(mail);
            // The stored list joins the recipients with ";" and no space, whatever the spacing
            // typed into To.
            Assert.Equal("bob@partner.example;dave@example.com", Stored(transfer, "to"));
            // Sending disposes the banner.
            Assert.True(banner.IsDisposed);

            // An account without excluded domains excludes none.
            SignInAlice();
            mail = Addin.Compose();
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            mail.To = "bob@partner.example";
            // The same partner.example recipient gets no banner now.
            Assert.Null(Pane<ExcludedDomainsAlertPane>(mail));
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        [Fact]
        public void StorageDelayChosenInItsDialogShowsInTheRibbonAndGoesWithTheTransfer()
        {
            // bob has an account, so no password dialog interrupts the send.
            Addin.Account("bob@example.com", "password=Secret-123");
            SignInAlice("MaxContentStorageDelay=30");
            MailItem mail = Addin.Compose();
            var label = Addin.Control("StorageDelay");
            // The policy's maximum delay of 30 is what the label shows first.
            Assert.EndsWith(" 30", Addin.Ribbon.LocalizedLabel(label));

            // Queued first because the delay dialog runs modally, and the handler fires from
            // within its UI loop; Press ticks the custom delay box so that a value can be chosen.
            Addin.OnForm<StorageDelay>(f =>
            {
                Addin.Press(f, "CustomDelayCB");
                ((NumericUpDown)Addin.Find(f, "DelayValue")).Value = 7;
                Addin.Press(f, "OKBtn");
            });
            // Returns only after the handler pressed OK; the label then shows 7.
            Addin.Ribbon.SetStorageDelay(label);
            Assert.EndsWith(" 7", Addin.Ribbon.LocalizedLabel(label));

            mail.To = "bob@example.com";
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            // The delay chosen in the dialog is stored with the transfer as "7".
            Assert.Equal("7", Stored(Send(mail), "storage_delay"));
        }

        [Fact]
        public void AttachmentPaneListsBigFilesAndClosesWhenTheLastIsRemoved()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            string file = NewFile("big.bin", 5000000);
            // The folder added is the GUID directory holding inside.txt, so its name is that GUID.
            string folder = Path.GetDirectoryName(NewFile("inside.txt"));
            // Added as AddBigFile and AddDirectory do once their dialogs return.
            BlueFilesContext context = Addin.Ribbon.GetBlueFilesContext(mail);
            // AddSpecialAttachment is non-public; the bool argument is true for a folder, which is
            // passed with size 0.
            MethodInfo add = typeof(Ribbon).GetMethod("AddSpecialAttachment", BindingFlags.Instance | BindingFlags.NonPublic);
            add.Invoke(Addin.Ribbon, new object[] { mail, context, FileEntry.FileSource.SRC_LOCAL_FILE, file, false, new FileInfo(file).Length, null });
            add.Invoke(Addin.Ribbon, new object[] { mail, context, FileEntry.FileSource.SRC_LOCAL_FILE, folder, true, 0L, null });

            BlueFilesAttachment pane = Pane<BlueFilesAttachment>(mail);
            Assert.NotNull(pane);
            // The context keeps its entries in the order added, and the pane's labels show them in
            // the same order.
            Assert.Equal(new[] { "big.bin", Path.GetFileName(folder) }, context.SpecialAttachments.Select(f => f.name));
            Assert.Equal(new[] { "big.bin", Path.GetFileName(folder) }, All(pane).OfType<Label>().Select(l => l.Text).Where(t => t == "big.bin" || t == Path.GetFileName(folder)));

            Remove(pane, "big.bin");
            Assert.Equal(new[] { Path.GetFileName(folder) }, context.SpecialAttachments.Select(f => f.name));
            Assert.DoesNotContain(All(pane).OfType<Label>(), l => l.Text == "big.bin");
            // With one entry left the pane stays open and is the same instance.
            Assert.Same(pane, Pane<BlueFilesAttachment>(mail));
            Remove(pane, Path.GetFileName(folder));
            Assert.Empty(context.SpecialAttachments);
            // Removing the last entry empties the list and closes the pane.
            Assert.Null(Pane<BlueFilesAttachment>(mail));
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        /// <summary>Adds the file as AddBigFile or the Nextcloud browser does once its choice is made.</summary>
        static void AddSpecial(MailItem mail, FileEntry.FileSource source, string path, long size)
        {
            typeof(Ribbon).GetMethod("AddSpecialAttachment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Addin.Ribbon, new object[] { mail, Addin.Ribbon.GetBlueFilesContext(mail), source, path, false, size, null });
        }

        [Fact]
        public void BigFileTurnsSecureSendingOnAndWarnsUntilTheWarningIsTurnedOff()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            bool warned = false;
            // Queued before adding because the warning is modal; ticking AlertBigFileCB before OK
            // turns later warnings off.
            Addin.OnForm<AlertBigFiles>(f => { warned = true; Addin.Press(f, "AlertBigFileCB"); Addin.Press(f, "OKBtn"); });
            try
            {
                // The file and the size given are both 10 bytes, so the warning comes from adding
                // the file as a special attachment, not from its size.
                AddSpecial(mail, FileEntry.FileSource.SRC_LOCAL_FILE, NewFile("big.bin"), 10);
                Assert.True(warned);
                Assert.True(SecureSending());
                mail.GetInspector.Close(OlInspectorClose.olDiscard);
                // The box ticked, the next big file turns secure sending on without a word.
                mail = Addin.Compose();
                // No handler is queued for this draft, so the test relies on no warning dialog
                // opening.
                AddSpecial(mail, FileEntry.FileSource.SRC_LOCAL_FILE, NewFile("big.bin"), 10);
                Assert.True(SecureSending());
                mail.GetInspector.Close(OlInspectorClose.olDiscard);
            }
            finally
            {
                // Sets the warning setting back to true whatever it was before.
                LorvoNoSettings.SetBoolSetting("alertBigFiles", true);
            }
        }

        [Fact]
        public void AttachmentPaneShowsANextcloudFileAtItsOwnSize()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            // The service gives a Nextcloud file's size 32 over: 45 for a 13-byte file.
            AddSpecial(mail, FileEntry.FileSource.SRC_NEXTCLOUD, "Projets/plan.txt", 45);
            // The pane shows 45 − 32 = 13, in the add-in's French byte label.
            Assert.Contains(All(Pane<BlueFilesAttachment>(mail)).OfType<Label>(), l => l.Text == "13 octets");
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        [Fact]
        public void TransferLinkCanBeGeneratedWhenItsTitleIsTypedLast()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            Addin.Ribbon.OpenTransferLink(Addin.Control("TransferLink"));
            TransferLinkPane pane = Pane<TransferLinkPane>(mail);
            Control zone = Addin.Find(pane, "TransferFileDropZone");
            // A drop is simulated by invoking the protected OnDragDrop with a FileDrop data object
            // holding the file path.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(zone, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { NewFile("lien.txt") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            // With a file but no title, Generate stays disabled; typing the title last enables it.
            Assert.False(Addin.Find(pane, "GenerateBtn").Enabled);
            Addin.Set(pane, "TransferTitle", "Plans");
            Assert.True(Addin.Find(pane, "GenerateBtn").Enabled);
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        /// <summary>Opens the transfer link pane with the files dropped on it and a title.</summary>
        static TransferLinkPane LinkPane(MailItem mail, params string[] files)
        {
            Addin.Ribbon.OpenTransferLink(Addin.Control("TransferLink"));
            TransferLinkPane pane = Pane<TransferLinkPane>(mail);
            // Files are dropped before the title is typed, the order
            // TransferLinkCanBeGeneratedWhenItsTitleIsTypedLast shows to enable Generate.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Addin.Find(pane, "TransferFileDropZone"), new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Addin.Set(pane, "TransferTitle", "Plans");
            return pane;
        }

        [Fact]
        public void TransferLinkIsNotMadeWithoutAFileThatFailsToBeAdded()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            string gone = NewFile("parti.txt");
            TransferLinkPane pane = LinkPane(mail, gone, NewFile("reste.txt"));
            // Deleted after being listed in the pane but before Generate, so adding this one file
            // fails while the other still exists.
            File.Delete(gone);
            Addin.Press(pane, "GenerateBtn");
            // Generation finishes asynchronously, so the UI loop runs until either outcome shows
            // before the error is required.
            Assert.True(Addin.WaitFor(() => Addin.Find(pane, "ErrorLabel").Visible || Addin.Find(pane, "SuccessPanel").Visible));
            Assert.True(Addin.Find(pane, "ErrorLabel").Visible);
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        [Fact]
        public void TransferLinkCanBeCancelledAgainAfterACancel()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            // 200L << 20 is 209,715,200 bytes (200 MiB), so the upload is still running when
            // Cancel is pressed.
            TransferLinkPane pane = LinkPane(mail, NewFile("huge.bin", 200L << 20));
            // The second round checks that Generate and Cancel work again once the form panel is
            // back after a cancel.
            for (int i = 0; i < 2; i++)
            {
                Addin.Press(pane, "GenerateBtn");
                Assert.True(Addin.Find(pane, "CancelBtn").Enabled);
                Addin.Press(pane, "CancelBtn");
                Assert.True(Addin.WaitFor(() => Addin.Find(pane, "LinkTransferFormPanel").Visible));
            }
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Lazily lists every descendant depth-first, each control before its own children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Clicks the remove button of the entry's row, as a user would.</summary>
        static void Remove(BlueFilesAttachment pane, string name)
        {
            // The row is the label's parent, and its last child is taken as the remove button.
            Control row = All(pane).OfType<Label>().First(l => l.Text == name).Parent;
            // The protected OnClick is invoked because PerformClick exists only on Button, not on
            // every control type.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row.Controls[row.Controls.Count - 1], new object[] { EventArgs.Empty });
        }

        [Fact]
        public void RecipientWithoutAccountNeedsAStrongPasswordThatGoesWithTheTransfer()
        {
            SignInAlice();
            MailItem mail = Addin.Compose();
            // erin gets no account, so sending to her brings up the content password dialog.
            mail.To = "erin@nowhere.example";
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            bool weakRefused = false;
            Addin.OnForm<ContentPassword>(f =>
            {
                // A weak password typed the same in both boxes leaves OK disabled; the strong one
                // then enables it.
                Addin.Set(f, "PasswordTxt", "secret");
                Addin.Set(f, "ConfirmTxt", "secret");
                weakRefused = !Addin.Find(f, "OKBtn").Enabled;
                Addin.Set(f, "PasswordTxt", "Tr0ub4dor&3-Horse");
                Addin.Set(f, "ConfirmTxt", "Tr0ub4dor&3-Horse");
                Addin.Press(f, "OKBtn");
            });
            string transfer = Send(mail);
            Assert.True(weakRefused);
            // The password accepted in the dialog is stored with the transfer.
            Assert.Equal("Tr0ub4dor&3-Horse", Stored(transfer, "password"));
        }

        [Fact]
        public void CancelInTheWaitFormStopsTheSend()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            SignInAlice();
            MailItem mail = Addin.Compose();
            mail.To = "bob@example.com";
            // A 200 MiB attachment keeps the wait form up long enough to be cancelled.
            mail.Attachments.Add(NewFile("huge.bin", 200L << 20));
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            WaitForm shown = null;
            // Cancel is pressed as soon as the wait form is shown and active.
            Addin.OnForm<WaitForm>(f => { shown = f; Addin.Press(f, "CancelBtn"); });
            Assert.Null(Send(mail));
            Assert.False(mail.Sent);
            // The mail keeps its add-in context after the cancel.
            Assert.NotNull(Addin.Ribbon.GetBlueFilesContext(mail));
            // The closed wait form's progress timer no longer runs.
            Assert.False(((System.Timers.Timer)typeof(WaitForm).GetField("UpdateTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown)).Enabled);
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }

        /// <summary>A draft whose files were attached before its window opened: the add-in sends them itself.</summary>
        static MailItem ComposeWith(params string[] files)
        {
            // Files are attached before Display, so the window opens with them already in the
            // draft.
            MailItem mail = Addin.App.CreateItem(OlItemType.olMailItem);
            foreach (string file in files)
                mail.Attachments.Add(file);
            mail.Display();
            // Set after Display, because Addin.Control takes the active window, which must be this
            // draft's inspector.
            mail.To = "bob@example.com";
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            return mail;
        }

        [Fact]
        public void DraftAttachmentsSharingANameAreBothSent()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            SignInAlice();
            string first = NewFile("note.txt"), second = NewFile("note.txt");
            // Different contents tell the two same-named files apart after the send.
            File.WriteAllText(first, "premier");
            File.WriteAllText(second, "second");
            string transfer = Send(ComposeWith(first, second));
            // The pattern matches any stored name starting with note, and sorting the texts makes
            // the stored order irrelevant.
            Assert.Equal(new[] { "premier", "second" }, Directory.GetFiles(Path.Combine(transfer, "content"), "note*").Select(File.ReadAllText).OrderBy(t => t));
        }

        [Fact]
        public void DraftAttachmentThatFailsToUploadStopsTheSend()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            // MaxFileSize=100 with a 1000-byte attachment makes the upload fail.
            SignInAlice("MaxFileSize=100");
            MailItem mail = ComposeWith(NewFile("big.bin", 1000));
            Form box = null;
            // A message box is found as a shown form whose type is nested in MessageBox, and it is
            // closed as soon as it appears.
            Addin.When(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => Addin.Shown(f) && f.GetType().DeclaringType == typeof(MessageBox))) != null, () => box.Close());
            Assert.Null(Send(mail));
            Assert.NotNull(box);
            mail.GetInspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
