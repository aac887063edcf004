using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;
using System.Net;
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using MimeKit;
using System.IO;
using Serilog;
using MailKit.Security;
using MailKit.Search;
using MailKit;
using static System.Net.Mime.MediaTypeNames;
using MailKit.Net.Smtp;
using System.Security.Authentication;
using System.Text.RegularExpressions;
using MailKit.Net.Imap;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class EMailPostfach : EMailPostfachBase, IEMailPostfach
    {
        public string GetDomain()
        {
            if (Benutzername?.Contains(@"\") ?? false)
            {
                var x = Benutzername.Split('\\');
                return x[0];
            }

            return string.Empty;
        }

        public string GetBenutzername()
        {
            if (Benutzername?.Contains(@"\") ?? false)
            {
                var x = Benutzername.Split('\\');
                // With several backslashes only the second segment is returned, so "A\b\c" gives
                // "b".
                return x[1];
            }

            return Benutzername;
        }

        /// <summary>
        /// Returns null on success and the error text otherwise, so callers test the result instead
        /// of catching exceptions.
        /// </summary>
        public string Send(MailMessage mail, string originalMessageId)
        {
            try
            {
                // Bezeichnung must parse as a mail address; MailAddress throws on null or
                // malformed input, which ends up as the returned message.
                mail.From = new MailAddress(Bezeichnung);
                // The threading headers have to be on the MailMessage before conversion, because
                // ConvertToMimeMessage copies the headers across.
                if (!string.IsNullOrEmpty(originalMessageId))
                {
                    mail.Headers.Add("In-Reply-To", originalMessageId);
                    mail.Headers.Add("References", originalMessageId);
                }

                // One MimeMessage is built and used both for sending and for the Sent-folder copy,
                // so both hold identical content.
                var message = ConvertToMimeMessage(mail);
                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    // Port defaults to 587; when the flag is set StartTls is demanded, otherwise
                    // MailKit picks the security mode itself.
                    client.Connect(Servername, SmtpPortnummer ?? 587, SmtpSslVerschlüsselung.IsTrue() ? SecureSocketOptions.StartTls : SecureSocketOptions.Auto);
                    // Only the user part is sent here, without the domain that NeueEMailsAbrufen
                    // passes in its credentials.
                    client.Authenticate(GetBenutzername(), Passwort);
                    client.Send(message);
                    client.Disconnect(true);
                }

                // The IMAP step runs only after SMTP has succeeded; if it fails, the mail has
                // already gone out yet an error text is returned.
                using var imapClient = new ImapClient();
                imapClient.Connect(Servername, Portnummer ?? 993, SslVerschlüsselung.IsTrue());
                imapClient.Authenticate(GetBenutzername(), Passwort);

                var folder = imapClient.GetFolder(MailKit.SpecialFolder.Sent);
                folder.Open(FolderAccess.ReadWrite);
                // Appended with the Seen flag so the stored copy does not appear as unread.
                folder.Append(message, MessageFlags.Seen);
                imapClient.Disconnect(true);
            }
            catch (Exception ex)
            {
                return ex.InnerException?.Message ?? ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the System.Net.Mail message as a MimeKit message: addresses, subject, either an
        /// HTML or a plain-text body depending on IsBodyHtml, attachments read fully into memory,
        /// then all custom headers.
        /// </summary>
        private static MimeMessage ConvertToMimeMessage(MailMessage mail)
        {
            var message = new MimeMessage();
            message.From.Add(new MailboxAddress(mail.From?.DisplayName ?? "", mail.From?.Address));
            foreach (var to in mail.To)
                message.To.Add(new MailboxAddress(to.DisplayName, to.Address));
            foreach (var cc in mail.CC)
                message.Cc.Add(new MailboxAddress(cc.DisplayName, cc.Address));
            foreach (var bcc in mail.Bcc)
                message.Bcc.Add(new MailboxAddress(bcc.DisplayName, bcc.Address));
            message.Subject = mail.Subject;

            var bodyBuilder = new BodyBuilder
            {
                HtmlBody = mail.IsBodyHtml ? mail.Body : null,
                TextBody = mail.IsBodyHtml ? null : mail.Body
            };

            foreach (var attachment in mail.Attachments)
            {
                using var memoryStream = new MemoryStream();
                attachment.ContentStream.CopyTo(memoryStream);
                // Only the media type is parsed, so content-type parameters of the attachment are
                // not carried over.
                bodyBuilder.Attachments.Add(attachment.Name, memoryStream.ToArray(), ContentType.Parse(attachment.ContentType.MediaType));
            }

            message.Body = bodyBuilder.ToMessageBody();
            if (mail.Headers != null)
            {
                // Iterating the header collection yields keys; the indexer returns all values of a
                // key joined by commas.
                foreach (string key in mail.Headers)
                {
                    message.Headers.Add(key, mail.Headers[key]);
                }
            }

            return message;
        }

        /// <summary>
        /// Connects with SslOnConnect whatever SslVerschlüsselung says, opens the inbox read-only
        /// so no flags change on the server, and handles every UID above the stored high-water mark
        /// in search order.
        /// </summary>
        public void NeueEMailsAbrufen(BackgroundWorker worker = null)
        {
            var server = Servername;
            var port = Portnummer ?? 993;
            var password = Passwort;
            var username = GetBenutzername();
            var domain = GetDomain();

            using var client = new ImapClient();
            var method = System.Reflection.MethodBase.GetCurrentMethod()?.Name;
            // The password is masked in the log line.
            Log.Debug($"{method}: {server} {port} {username}@{domain} ****");

            client.ServerCertificateValidationCallback = MailUtils.CertificateValidationCallback;
            client.Connect(server, port, SecureSocketOptions.SslOnConnect);
            var credentials = new NetworkCredential(username, password, domain);
            client.Authenticate(credentials);

            client.Inbox.Open(FolderAccess.ReadOnly);
            Log.Debug(method + ": client connected");

            // Hole alle Nachrichten
            var ids = client.Inbox.Search(SearchQuery.All);
            var maxcount = ids.Count;
            var i = 1;
            foreach (var uid in ids)
            {
                // Progress is reported before the skip check, so already-seen mails still move the
                // bar; the counter runs from 1 up to the total message count.
                worker?.ReportProgress(i++.PercentageFrom(maxcount));
                // A null high-water mark means nothing has been fetched yet, so every message is
                // handled.
                if (HöchsteBereitsAbgefragteIdAssist.HasValue && uid.Id <= HöchsteBereitsAbgefragteIdAssist.Value)
                    continue;

                Log.Information($"{method}: new mail found ({uid.Id})");

                var maxUid = (int?)uid.Id;
                var message = client.Inbox.GetMessage(uid);
                if (message == null)
                    continue;
                    
                // Repeats the same progress value, now passing the subject as user state for
                // display.
                worker?.ReportProgress(i.PercentageFrom(maxcount), message.Subject);

                // Prüfe, ob das Ereignis diese Nachrichten-ID schon kennt
                var messageId = message.MessageId;

                // Sicherstellen, dass die E-Mail nicht schon in Assist vorhanden ist.
                var ereignis = ObjectByValue<Ereignis>(Names.Attributes.Ereignis.EMailMessageId, messageId);
                // A message whose MessageId already belongs to an Ereignis is skipped without
                // advancing the high-water mark, so it is checked again but ignored on the next
                // run.
                if (ereignis != null) continue;

                // Without a recognised number in the subject, or with a number that matches no
                // ticket, a new ticket is created.
                var ticketnummer = findeTicketnummer(message.Subject);
                var ticket = ticketnummer != null ? ObjectByValue<Ticket>(Names.Attributes.Ticket.Nummer, ticketnummer) : null;
                if (ticket == null)
                    neuesTicketAnlegen((int)uid.Id, message);
                else
                    neuesEreignisZuTicketAnlegen(ticket, message);
                
                // The mark is raised after each message, so an interruption resumes after the last
                // handled UID; filtered mails advance it as well.
                updateHöchsteBereitsAbgefragteId(maxUid);
            }

            client.Disconnect(true);
            Log.Debug(method + ": client disconnected");
        }

        /// <summary>
        /// Extracts the first "[#" + 15 hex characters + "]" tag, e.g. "Re: Frage
        /// [#0a1b2c3d4e5f607]" yields "0a1b2c3d4e5f607"; no tag or a null subject gives null.
        /// </summary>
        private static string findeTicketnummer(string subject)
        {
            if (subject == null)
                return null;

            // Regex-Pattern: Sucht nach der Ticketnummer im Format [#...] nach dem Zusatz.
            // Die Ticketnummer besteht aus 15 hexadezimalen Zeichen.
            var pattern = @"\[#([a-fA-F0-9]{15})\]";

            // Versuch, die Ticketnummer mit dem Regex zu extrahieren
            var match = Regex.Match(subject, pattern);

            // Überprüfen, ob das Ticket gefunden wurde
            return match.Success ? match.Value.Trim('[', ']', '#') : null;
        }

        private void neuesTicketAnlegen(int? uidId, MimeMessage message)
        {
            // The stripped subject only serves the log lines; the filter below checks the raw
            // subject.
            var betreff = message.Subject != null ? MailUtils.StripMailSubjectPrefixes(message.Subject) : null;
            Log.Debug($"Erstelle neues Ticket für \"{betreff}\".");

            if (isIrrelevantEMail(message.Subject))
            {
                Log.Debug($"Ticket \"{betreff}\" wurde rausgefiltert.");
                return;
            }

            // The ticket is filled from the mail first, then an Ereignis of type TicketEingegangen
            // is created as its composition and filled from the same message.
            Ticket ticket = NewObject<Ticket>();
            ticket.FügeEMailInhalteHinzu(message);
            Log.Debug($"Ticket {betreff} wurde erfolgreich angelegt.");
            Log.Debug($"Erstelle Ereignis \"Ticket eingegangen\" für {betreff}.");

            Ereignis ereignis = ticket.NewComposition<Ereignis>(Names.Attributes.Ereignis.Ticket);
            ereignis.Typ = EreignistypBase.TicketEingegangen;
            ereignis.EreignisHinzufügen(message);
            Log.Debug($"Ereignis wurde erfolgreich für {betreff} angelegt");
        }

        /// <summary>
        /// Case-sensitive substring test against each filter title in the first
        /// KonfigurationAssist; a null subject is never filtered.
        /// </summary>
        private bool isIrrelevantEMail(string betreff)
        {
            if (betreff == null) return false;
            var konfiguration = FirstObject<KonfigurationAssist>();
            foreach (var filter in konfiguration.FilterkriteriumFürEMails)
                if (betreff.Contains(filter.Titel)) return true;
            return false;
        }

        private void neuesEreignisZuTicketAnlegen(TicketBase ticket, MimeMessage message)
        {
            Log.Debug($"Eingegangene E-Mail wird als Ereignis in \"{ticket.Nummer} {ticket.Titel}\" angelegt");
            // For a merged ticket the action flag and the cleared Dringlichkeit go to the ticket
            // it was merged with, and that ticket is saved.
            if (ticket.ZusammengeführtMit is { } zusammen)
            {
                zusammen.HatHandlungsbedarf = true;
                zusammen.Dringlichkeit = null;
                zusammen.WriteToDatabase(true);
            }
            else
            {
                ticket.HatHandlungsbedarf = true;
                ticket.Dringlichkeit = null;
            }

            // The original ticket is saved either way, and the FeedbackEingegangen event is
            // attached to it, not to the merge target.
            ticket.WriteToDatabase(true);
            Ereignis ereignis = ticket.NewComposition<Ereignis>(Names.Attributes.Ereignis.Ticket);
            ereignis.Typ = EreignistypBase.FeedbackEingegangen;
            ereignis.EreignisHinzufügen(message);
            Log.Debug($"Ereignis wurde erfolgreich in \"{ticket.Nummer} {ticket.Titel}\" angelegt");
        }

        /// Wird ausgefuehrt, wenn diese Instanz der Klasse EMailPostfach eingetragen oder geändert wird.
        public void BezeichnungChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// Wird ausgefuehrt, wenn diese Instanz der Klasse EMailPostfach eingetragen oder geändert wird.
        public void ServernameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// Wird ausgefuehrt, wenn diese Instanz der Klasse EMailPostfach eingetragen oder geändert wird.
        public void BenutzernameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// <summary>
        /// Priority: Bezeichnung; else Benutzername when it contains "@"; else Benutzername + "@" +
        /// Servername, e.g. "user" and "srv" give "user@srv", and nulls concatenate as empty text.
        /// </summary>
        private void updateAnzeige()
        {
            if (!string.IsNullOrWhiteSpace(Bezeichnung))
            {
                Anzeige = Bezeichnung;
            }
            else if (!string.IsNullOrWhiteSpace(Benutzername) && Benutzername.Contains("@"))
            {
                Anzeige = Benutzername;
            }
            else
                Anzeige = Benutzername + "@" + Servername;
        }

        /// <summary>
        /// Lifted comparison: with a null stored value the check is false and any new id is taken;
        /// e.g. stored 42 keeps 42 for 40 and becomes 43 for 43.
        /// </summary>
        private void updateHöchsteBereitsAbgefragteId(int? newId)
        {
            // Die neue ID darf nicht kleiner sein als die bisherige Max-ID
            if (HöchsteBereitsAbgefragteIdAssist >= newId) return;
            Log.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Name}: new maxId {newId}");

            HöchsteBereitsAbgefragteIdAssist = newId;
            // Saved immediately so the mark persists after each handled message.
            WriteToDatabase(true);
        }
    }
}
