using Microsoft.Office.Interop.Outlook;
using OutlookAddinFromAPI;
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
        }
    }
}
