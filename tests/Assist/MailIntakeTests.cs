/*
 * Appends three messages to a live IMAP inbox and runs the mail fetch twice. A new subject should
 * become a new ticket with its attachment. A reply tagged with an existing ticket number should
 * become feedback on that ticket. A subject matching a configured filter should create nothing.
 * Because the second fetch reads the same UIDs again, the Single assertions also prove that
 * nothing is imported twice.
 */
using System.Linq;
using System.Text;
using de.ixvivia.Assist.Objects.Objects;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>Needs the IMAP server of .ci/mail-servers.sh.</summary>
    [Collection("CharisConf")]
    public class MailIntakeTests
    {
        /// <summary>
        /// Builds a message from a fixed sender to the configured intake address, optionally with a
        /// text attachment containing "Logzeile".
        /// </summary>
        private static MimeMessage mail(string subject, string text, string attachment = null)
        {
            var message = new MimeMessage { Subject = subject };
            message.From.Add(new MailboxAddress("Carl", "carl@kunde.example"));
            message.To.Add(MailboxAddress.Parse(AssistDatabase.Address));
            var body = new BodyBuilder { TextBody = text };
            if (attachment != null)
            {
                body.Attachments.Add(attachment, Encoding.UTF8.GetBytes("Logzeile"));
            }
            message.Body = body.ToMessageBody();
            return message;
        }

        [Fact]
        public void NewMailsBecomeTicketsOrFeedbackOnceAndFilteredOnesAreSkipped()
        {
            var konfiguration = AssistDatabase.Use();
            var postfach = konfiguration.EMailPostfachFürTicketeingang;
            // A filter on the title Abwesenheitsnotiz; the third mail's subject begins with it, so
            // that mail must be skipped.
            var filter = konfiguration.NewComposition<FilterkriteriumFürEMails>("KonfigurationAssist");
            filter.Titel = "Abwesenheitsnotiz";
            filter.WriteToDatabase(true);
            var ticket = Object.NewObject<Ticket>();
            ticket.WriteToDatabase(true);
            var neu = "Drucker defekt " + System.Guid.NewGuid().ToString("N");
            int vorher;
            using (var imap = new ImapClient())
            {
                imap.Connect("localhost", 993, true);
                imap.Authenticate("mailtest", "mailtest-pw");
                imap.Inbox.Open(FolderAccess.ReadWrite);
                // UidNext minus one is the highest UID used so far, so the three appended mails
                // get UIDs above vorher.
                vorher = (int)imap.Inbox.UidNext.Value.Id - 1;
                imap.Inbox.Append(mail(neu, "Er druckt nicht.", "log.txt"));
                // The subject carries the existing ticket's number in [#…] after an AW: prefix,
                // which should turn this mail into feedback.
                imap.Inbox.Append(mail($"AW: Drucker [#{ticket.Nummer}]", "Immer noch nicht."));
                imap.Inbox.Append(mail("Abwesenheitsnotiz: Urlaub", "Bin weg."));
                imap.Disconnect(true);
            }

            for (var abruf = 0; abruf < 2; abruf++)
            {
                // the second fetch, with the last seen UID lost, must import nothing twice
                postfach.HöchsteBereitsAbgefragteIdAssist = vorher;
                postfach.WriteToDatabase(true);
                // Each fetch uses a fresh admin GUI and moves HöchsteBereitsAbgefragteIdAssist
                // past the mails it has read.
                konfiguration.NeueEMailsAbrufen(Gui.Create().Admin);
            }

            // others may append to the test mailbox meanwhile
            Assert.True(postfach.HöchsteBereitsAbgefragteIdAssist >= vorher + 3);
            var eingang = Object.ObjectsByValue<Ticket>("Titel", neu).Single().Ereignisse.Single();
            Assert.Same(Ereignistyp.TicketEingegangen, eingang.Typ);
            Assert.Equal(("carl@kunde.example", "Er druckt nicht."), (eingang.EMailVon, eingang.Inhalt.Trim()));
            var anhang = eingang.Anhänge.Single();
            Assert.Equal("log.txt", anhang.Bezeichnung);
            // The stored attachment is copied to a local file and read back to compare its
            // content.
            Assert.Equal("Logzeile", System.IO.File.ReadAllText(anhang.Datei.GetLocalCopySync()));
            var feedback = Object.ObjectsByValue<Ereignis>("Ticket", ticket.Id).Single();
            Assert.Same(Ereignistyp.FeedbackEingegangen, feedback.Typ);
            // The ticket is reloaded by Id so the check sees the action flag that incoming
            // feedback set.
            Assert.True(Object.ObjectById<Ticket>(ticket.Id).HatHandlungsbedarf);
            Assert.Empty(Object.ObjectsByValue<Ticket>("Titel", "Abwesenheitsnotiz: Urlaub"));
        }
    }
}
