/*
 * Queues one outgoing mail event on a ticket, runs the mail sending pass, then checks both the
 * event's stored flags and the file the SMTP test server saved for it. The GUID in the subject is
 * what lets the test find its own mail in the shared received folder, which other runs also fill.
 */
using System;
using System.IO;
using System.Linq;
using de.ixvivia.Assist.Objects.Helper;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>Needs the mail servers of .ci/mail-servers.sh.</summary>
    [Collection("CharisConf")]
    public class MailSendingTests
    {
        [Fact]
        public void QueuedEventIsSentBySmtpAndMarkedSent()
        {
            AssistDatabase.Use();
            var betreff = "Versand " + Guid.NewGuid().ToString("N");
            var ticket = Object.NewObject<Ticket>();
            ticket.Titel = betreff;
            ticket.WriteToDatabase(true);
            var ereignis = ticket.NewComposition<Ereignis>("Ticket");
            ereignis.Typ = Ereignistyp.RückmeldungVersendet;
            ereignis.EMailAn = "kunde@kunde.example";
            ereignis.EMailBetreff = betreff;
            ereignis.HtmlInhalt = "<p>Hallo</p>";
            // EMailZuVersenden marks the event as queued, and it is cleared once the send pass has
            // handled it.
            ereignis.EMailZuVersenden = true;
            ereignis.WriteToDatabase(true);

            HandleMails.EMailsVersenden();

            // The event is loaded again by its Id, so the asserts check what the send pass stored.
            var gesendet = Object.ObjectById<Ereignis>(ereignis.Id);
            Assert.Null(gesendet.EMailZuVersendenError);
            Assert.False(gesendet.EMailZuVersenden);
            Assert.NotNull(gesendet.EMailVersendetAm);
            Assert.Equal(AssistDatabase.Address, gesendet.EMailVon);
            // Single fails if no stored mail carries the subject and also if two do, so sending
            // the same event twice would fail the test as well.
            var mail = Directory.GetFiles("/var/lib/mail-servers/smtp/received", "*.eml")
                .Select(File.ReadAllText).Single(x => x.Contains(betreff));
            Assert.Contains("X-Envelope-To: kunde@kunde.example", mail);
        }
    }
}
