/*
 * Tests secure sending through the add-in's ribbon and reader, from the sender's side to the
 * recipient's. A signed-in sender composes a mail with secure sending on. Sending it stores one
 * new transfer folder under the service's server directory and writes a notification HTML for each
 * recipient. That notification is put in the Inbox, selected and opened from the ribbon into a
 * TransferReader. Reflection helpers reach non-public members to add special attachments and to
 * read the reader's state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
using Xunit;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class TransferTests
    {
        /// <summary>
        /// The per-server folder of the service, which holds the transfers and mail subfolders that
        /// the tests read.
        /// </summary>
        static readonly string ServerDir = Path.Combine(Addin.ServiceDir, Addin.Server);

        static object Call(object target, string method, params object[] args)
        {
            // Finds an instance method of any visibility by name on the runtime type, so an
            // overloaded name or a missing one fails here rather than at the assertion.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        static object Field(object target, string name)
        {
            // Only non-public instance fields are searched, so a public field of that name is not
            // found.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>A received mail in the Inbox, selected in the explorer.</summary>
        internal static MailItem Receive(string html)
        {
            MailItem mail = Addin.App.CreateItem(OlItemType.olMailItem);
            mail.HTMLBody = html;
            mail.Sent = true;
            mail.Move(Addin.App.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
            // Clearing first leaves this mail as the only selected item, which is what the
            // explorer's ribbon controls act on.
            Addin.App.ActiveExplorer().ClearSelection();
            Addin.App.ActiveExplorer().AddToSelection(mail);
            return mail;
        }

        /// <summary>Sends a secure mail from alice and returns the stored transfer's folder.</summary>
        internal static string SendSecure(string to, string subject, Action<MailItem> prepare = null)
        {
            Addin.Account("alice@example.com", "password=Secret-123", "firstname=Alice", "lastname=Martin");
            SignInTests.Try("alice@example.com", "Secret-123");
            // Snapshot of the existing transfer folders, taken before any send, so the new one can
            // be found by difference; the directory may not exist yet before the first send.
            string[] before = Directory.Exists(Path.Combine(ServerDir, "transfers")) ? Directory.GetDirectories(Path.Combine(ServerDir, "transfers")) : new string[0];
            MailItem mail = Addin.Compose();
            mail.To = to;
            mail.Subject = subject;
            mail.HTMLBody = "<html><body><p>Bonjour Bob</p></body></html>";
            Addin.Ribbon.SecureSending(Addin.Control("SendWithLorvoNo"), true);
            // Runs after secure sending is on, so attachments added here go to a mail that already
            // has a context.
            prepare?.Invoke(mail);
            mail.Send();
            // Single fails the test unless the send created exactly one new transfer folder.
            return Directory.GetDirectories(Path.Combine(ServerDir, "transfers")).Except(before).Single();
        }

        /// <summary>Opens the recipient's notification in the reader, which is shown until the action closes it.</summary>
        internal static void Open(string transfer, string recipient, Action<TransferReader> filled)
        {
            // The recipient's notification is named after the transfer folder's name with an .html
            // extension.
            Receive(File.ReadAllText(Path.Combine(ServerDir, "mail", recipient, Path.GetFileName(transfer) + ".html")));
            // The handler is registered before the ribbon press opens the reader, and the action
            // waits until the reply button is visible.
            Addin.OnForm<TransferReader>(reader => Addin.When(() => Addin.Find(reader, "ReplyBtn").Visible, () => filled(reader)));
            Addin.Ribbon.OpenBlueFiles(Addin.Control("LorvoNoOpen", Addin.App.ActiveExplorer()));
        }

        [Fact]
        public void SecureMailIsStoredWithItsFilesAndOpensInTheReader()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            Addin.Account("dave@example.com", "password=Secret-123");
            string dir = Path.Combine(Addin.Root, "files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "folder", "sub"));
            File.WriteAllText(Path.Combine(dir, "note.txt"), "pièce jointe");
            // A fixed seed of 1 gives the same 300000 bytes on every run.
            byte[] big = new byte[300000];
            new Random(1).NextBytes(big);
            File.WriteAllBytes(Path.Combine(dir, "big.bin"), big);
            File.WriteAllText(Path.Combine(dir, "folder", "sub", "deep.txt"), "au fond");

            string transfer = SendSecure("bob@example.com; dave@example.com", "Rapport", mail =>
            {
                mail.Attachments.Add(Path.Combine(dir, "note.txt"));
                // The file goes in with false and its byte length, and the folder on the next line
                // with true and 0.
                Call(Addin.Ribbon, "AddSpecialAttachment", mail, Addin.Ribbon.GetBlueFilesContext(mail), FileEntry.FileSource.SRC_LOCAL_FILE, Path.Combine(dir, "big.bin"), false, (long)big.Length, null);
                Call(Addin.Ribbon, "AddSpecialAttachment", mail, Addin.Ribbon.GetBlueFilesContext(mail), FileEntry.FileSource.SRC_LOCAL_FILE, Path.Combine(dir, "folder"), true, 0L, null);
            });

            string content = Path.Combine(transfer, "content");
            Assert.Equal(big, File.ReadAllBytes(Path.Combine(content, "big.bin")));
            Assert.Equal("pièce jointe", File.ReadAllText(Path.Combine(content, "note.txt")));
            Assert.Equal("au fond", File.ReadAllText(Path.Combine(content, "folder", "sub", "deep.txt")));
            Assert.Contains("Bonjour Bob", File.ReadAllText(Path.Combine(content, "message.html")));
            // Every recipient's notification must carry a bluefiles tag naming the configured
            // server.
            foreach (string recipient in new[] { "bob@example.com", "dave@example.com" })
                Assert.Contains("<bluefiles server=\"" + Addin.Server + "\"", File.ReadAllText(Path.Combine(ServerDir, "mail", recipient, Path.GetFileName(transfer) + ".html")));

            // Signs in as the recipient before the reader opens.
            SignInTests.Try("bob@example.com", "Secret-123");
            string title = null, sender = null;
            FileEntry[] files = null;
            byte[] extracted = null;
            Open(transfer, "bob@example.com", reader =>
            {
                title = Addin.Find(reader, "TransferObject").Text;
                sender = Addin.Find(reader, "SenderAddress").Text;
                files = (FileEntry[])Field(reader, "fileStructure");
                FileEntry bigEntry = files.Single(f => f.name == "big.bin");
                ((AttachmentBrowser)Field(reader, "attachmentBrowser")).DownloadEntry(bigEntry, true);
                // Waits until the download has a path and has stopped before reading it; closing
                // the reader ends Open.
                Addin.When(() => bigEntry.downloadPath != null && !bigEntry.downloading, () =>
                {
                    extracted = File.ReadAllBytes(bigEntry.downloadPath);
                    reader.Close();
                });
            });
            Assert.Equal("Rapport", title);
            Assert.Contains("alice@example.com", sender);
            // Only top-level entries are listed: deep.txt stays inside folder, and the message
            // body appears as message.html.
            Assert.Equal(new[] { "big.bin", "folder", "message.html", "note.txt" }, files.Select(f => f.name).OrderBy(n => n));
            Assert.Equal(big, extracted);
        }

        [Fact]
        public void OnlyAMailHoldingATransferOfTheConfiguredServerShowsTheOpenButton()
        {
            var open = Addin.Control("LorvoNoOpen", Addin.App.ActiveExplorer());
            Receive("<p>Bonjour</p>");
            // Plain HTML without a bluefiles tag hides the button.
            Assert.False(Addin.Ribbon.LorvoNoOpenVisible(open));
            // Pressing the hidden button opens no reader.
            Addin.Ribbon.OpenBlueFiles(open);
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<TransferReader>());
            Receive("<bluefiles server=\"other.example\" token=\"t\" user=\"u\"></bluefiles>");
            // A tag naming another server still hides it; only the configured server shows it.
            Assert.False(Addin.Ribbon.LorvoNoOpenVisible(open));
            Receive("<bluefiles server=\"" + Addin.Server + "\" token=\"t\" user=\"u\"></bluefiles>");
            Assert.True(Addin.Ribbon.LorvoNoOpenVisible(open));
        }
    }
}
