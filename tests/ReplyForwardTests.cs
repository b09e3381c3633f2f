/*
 * Checks the reader's reply and forward buttons end to end. A secure transfer is sent to the
 * recipient, who signs in, opens it and presses a button; the mail that opens is inspected and
 * then sent. Send finds the newly stored transfer by comparing the server's transfer directories
 * before and after, so each test can read what the reply or forward stored.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
using Xunit;

namespace Tests
{
    [Addin.LeavesNothingOpen]
    public class ReplyForwardTests
    {
        /// <summary>
        /// One subdirectory per stored transfer, named by its token.
        /// </summary>
        static readonly string Transfers = Path.Combine(Addin.ServiceDir, Addin.Server, "transfers");

        /// <summary>Bob opens alice's transfer and presses one of the reader's buttons; returns the mail it opens.</summary>
        static MailItem Answer(string transfer, string button)
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            SignInTests.Try("bob@example.com", "Secret-123");
            MailItem mail = null;
            TransferTests.Open(transfer, "bob@example.com", reader =>
            {
                Addin.Press(reader, button);
                // The mail the button opened is read from the active inspector before the reader
                // is closed.
                mail = (MailItem)Addin.App.ActiveInspector().CurrentItem;
                reader.Close();
            });
            return mail;
        }

        static string Send(MailItem mail)
        {
            string[] before = Directory.GetDirectories(Transfers);
            mail.Send();
            // Single fails unless sending created exactly one new transfer.
            return Directory.GetDirectories(Transfers).Except(before).Single();
        }

        [Fact]
        public void ReplyGoesToTheSenderWithTheQuoteAndIsStoredLinkedToTheTransfer()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            // The sender's message holds an event handler, which the quote drops as the reader does.
            string transfer = TransferTests.SendSecure("bob@example.com", "Question <v2> & co", mail => mail.HTMLBody = "<html><body><p onclick=\"alert(1)\">Bonjour Bob</p></body></html>");
            string token = Path.GetFileName(transfer);

            MailItem reply = Answer(transfer, "ReplyBtn");
            Assert.Equal("alice@example.com", reply.To);
            Assert.Contains("Bonjour Bob", reply.HTMLBody);
            Assert.DoesNotContain("onclick", reply.HTMLBody);
            BlueFilesContext context = Addin.Ribbon.GetBlueFilesContext(reply);
            Assert.Equal(token, context.ParentContentName);
            // The sender is a required recipient of the reply, which the panel checks below.
            Assert.Contains("alice@example.com", context.MandatoryReplyRecipients);
            BlueFilesReplyPanel panel = (BlueFilesReplyPanel)ThisAddIn.singleton.CustomTaskPanes.Single(p => p.Control is BlueFilesReplyPanel && p.Visible).Control;
            // Read before the recipient changes; the assertion further down expects the warning to
            // be hidden while the sender is the recipient.
            bool warnedAtOpen = Addin.Find(panel, "MandatoryRecipients").Visible;
            // Replacing the recipient must make the warning appear; the sender is put back before
            // sending.
            reply.To = "dave@example.com";
            Assert.True(Addin.WaitFor(() => Addin.Find(panel, "MandatoryRecipients").Visible));
            reply.To = "alice@example.com";

            string stored = Send(reply);
            // The stored reply's transfer.txt points back to the original through a parent key
            // holding its token.
            Assert.Contains("parent=" + token, File.ReadAllLines(Path.Combine(stored, "transfer.txt")));
            Assert.False(warnedAtOpen);
            // The subject's markup characters are stored HTML-escaped in the quoted message.
            Assert.Contains("Question &lt;v2&gt; &amp; co", File.ReadAllText(Path.Combine(stored, "content", "message.html")));
        }

        [Fact]
        public void ForwardCarriesTheReceivedFilesToANewRecipient()
        {
            Addin.Account("bob@example.com", "password=Secret-123");
            Addin.Account("dave@example.com", "password=Secret-123");
            string file = Path.Combine(Addin.Root, "forwarded.txt");
            File.WriteAllText(file, "à transférer");
            string transfer = TransferTests.SendSecure("bob@example.com", "Documents", mail => mail.Attachments.Add(file));

            MailItem forward = Answer(transfer, "ForwardBtn");
            BlueFilesContext context = Addin.Ribbon.GetBlueFilesContext(forward);
            // Only entries that come from the received transfer are counted, so the file is
            // carried over without being attached again.
            Assert.Equal(new[] { "forwarded.txt" }, context.SpecialAttachments.Where(f => f.source == FileEntry.FileSource.SRC_BLUEFILES_TRANSFER).Select(f => f.name));
            Control pane = ThisAddIn.singleton.CustomTaskPanes.Last(p => p.Control is BlueFilesAttachment).Control;
            // Label texts of every row in the attachment pane, read now and checked for the size
            // after sending.
            string[] shown = Addin.Find(pane, "AttachmentsPanel").Controls.Cast<Control>().SelectMany(row => row.Controls.OfType<Label>()).Select(l => l.Text).ToArray();

            forward.To = "dave@example.com";
            string stored = Send(forward);
            Assert.Equal("à transférer", File.ReadAllText(Path.Combine(stored, "content", "forwarded.txt")));
            // The pane shows the size formatted from the file's byte length.
            Assert.Contains(TransferLinkFile.FormatSize((ulong)new FileInfo(file).Length), shown);
        }
    }
}
