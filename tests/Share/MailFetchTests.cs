/*
 * Runs the mail-fetching service once against a real IMAP mailbox and checks what it stores. A
 * mail with sender, recipient, copy recipient, HTML body and attachment is appended to the inbox.
 * It must become one Kommunikation with its partners, observers, text, direction and attachment.
 * Service only exposes the protected Run, so the test can call a single run directly. The mailbox
 * object records the highest fetched uid; the test sets it just before the appended mail, then
 * runs again normally and again with that mark reset, expecting no duplicate either time.
 */
using System;
using System.Linq;
using System.Text;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Share.Service;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    /// <summary>
    /// Needs the IMAP server of .ci/mail-servers.sh (127.0.0.1:993, TLS from the local CA, user
    /// mailtest / mailtest-pw).
    /// </summary>
    [Collection("CharisConf")]
    public class MailFetchTests
    {
        private class Service : MailsAbrufenService
        {
            public Service() : base(15) { }

            public void RunOnce() => Run();
        }

        [Fact]
        public void ServiceRunStoresANewMailWithPartnersAndAttachmentAndNothingTwice()
        {
            ShareDatabase.Use();
            // A unique message id lets the stored communication be found by it even when the inbox
            // still holds mails from earlier runs.
            var messageId = Guid.NewGuid().ToString("N") + "@kunde.example";
            var message = new MimeMessage { MessageId = messageId, Subject = "Angebot" };
            message.From.Add(new MailboxAddress("Anna Berg", "anna.berg@kunde.example"));
            message.To.Add(new MailboxAddress("Test", "mailtest@localhost"));
            message.Cc.Add(new MailboxAddress("Carl", "carl.dorn@kunde.example"));
            var body = new BodyBuilder { HtmlBody = "<p>Hallo <b>Welt</b></p>" };
            body.Attachments.Add("angebot.txt", Encoding.UTF8.GetBytes("Angebot 42"));
            message.Body = body.ToMessageBody();

            var postfach = Object.NewObject<EMailPostfach>();
            int vorher;
            using (var imap = new ImapClient())
            {
                imap.Connect("localhost", 993, MailKit.Security.SecureSocketOptions.SslOnConnect);
                imap.Authenticate("mailtest", "mailtest-pw");
                imap.Inbox.Open(FolderAccess.ReadWrite);
                // only what arrives from now on is new for this mailbox
                vorher = (int)imap.Inbox.UidNext.Value.Id - 1;
                postfach.HöchsteBereitsAbgefragteId = vorher;
                imap.Inbox.Append(message);
                imap.Disconnect(true);
            }
            postfach.Servername = "localhost";
            postfach.Benutzername = "mailtest";
            postfach.Passwort = "mailtest-pw";
            postfach.Aktiv = true;
            postfach.WriteToDatabase(true);

            var service = new Service();
            service.RunOnce();

            var kommunikation = Object.ObjectsByValue<Kommunikation>("MessageId", messageId).Single();
            Assert.Equal("E-Mail", kommunikation.Kanal.Bezeichnung);
            Assert.Equal(postfach.Id, kommunikation.EMailPostfach.Id);
            Assert.Contains("<b>Welt</b>", kommunikation.Inhalt);
            Assert.Equal("Hallo Welt", kommunikation.Textinhalt.Trim());
            Assert.Equal("anna.berg@kunde.example", kommunikation.Ersteller.EMailAdresse.Adresse);
            // The sender's display name from the mail becomes the shown creator.
            Assert.Equal("Anna Berg", kommunikation.ErstellerAnzeige);
            // the contact made for the unknown address is stored with its name
            Assert.Equal(kommunikation.Ersteller.Ansprechperson.Id, Object.ObjectsByValue<Ansprechperson>("Anzeige", "Anna Berg").Single().Id);
            Assert.Equal("mailtest@localhost", kommunikation.Kommunikationspartner.Single().EMailAdresse.Adresse);
            Assert.Equal("carl.dorn@kunde.example", kommunikation.Beobachter.Single().EMailAdresse.Adresse);
            // The recipient is shown by its address although the mail gave it a name, and the copy
            // recipient by a name built from its address rather than the shorter name given in the
            // mail.
            Assert.Equal(("mailtest@localhost", "Carl Dorn"), (kommunikation.KommunikationspartnerAnzeige, kommunikation.BeobachterAnzeige));
            Assert.Equal("Eingang", kommunikation.Richtung);
            var anhang = kommunikation.Anhänge.Single();
            Assert.Equal("angebot.txt", anhang.Bezeichnung);
            Assert.Equal("Angebot 42", Encoding.UTF8.GetString(anhang.Dokument.Content));

            // a second run, and one with the mailbox's stored maximum lost, store nothing twice
            service.RunOnce();
            postfach.HöchsteBereitsAbgefragteId = vorher;
            postfach.WriteToDatabase(true);
            service.RunOnce();
            Assert.Single(Object.ObjectsByValue<Kommunikation>("MessageId", messageId));
            // Attachments are counted too, so a skipped duplicate must not add attachments to the
            // existing communication.
            Assert.Single(Object.AllObjects<Kommunikationsanhang>(), a => a.Kommunikation.Id == kommunikation.Id);
        }
    }
}
