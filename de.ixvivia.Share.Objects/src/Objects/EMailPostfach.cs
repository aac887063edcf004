/*
 * Fetches new messages from an IMAP inbox over TLS and stores each one as a Kommunikation linked
 * to this mailbox, and deletes those records again on request. NeueEMailsAbrufen walks every inbox
 * UID. It skips UIDs at or below HöchsteBereitsAbgefragteId and messages whose Message-ID is
 * already stored, saves the rest, and then raises and persists that maximum through
 * updateHöchsteBereitsAbgefragteId. Three change handlers keep Anzeige in step through
 * updateAnzeige. AlleKommunikationenLöschen hands kommunikationenLöschen to the administration
 * object and returns the text that method leaves in ergebnisVomLöschen.
 */
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using Serilog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Share.Objects.Objects {
    public class EMailPostfach : EMailPostfachBase, IEMailPostfach {
        private string ergebnisVomLöschen;

        /// <summary>
        /// Returns ergebnisVomLöschen as it stands once admin.Await returns. The text reflects the
        /// latest kommunikationenLöschen run that had finished by then.
        /// </summary>
        public override string AlleKommunikationenLöschen(IObjectAdministration admin) {
            admin.Await(kommunikationenLöschen);
            return ergebnisVomLöschen;
        }

        /// <summary>
        /// Errors from connecting, logging in or opening the inbox are not caught here and reach
        /// the caller, while the using block still disposes the client. Only a failure to save one
        /// Kommunikation is caught, and that ends the loop. worker may be null, in which case no
        /// progress is reported.
        /// </summary>
        public void NeueEMailsAbrufen(BackgroundWorker worker = null) {
            var servername = Servername;
            var portnummer = Portnummer ?? 993; // silently defaults to 993, if not specified
            var passwd = Passwort;

            var username = "";
            var domain = "";
            if (Benutzername?.Contains(@"\") ?? false) {
                var parts = Benutzername.Split('\\');
                domain = parts[0];
                username = parts[1];
            } else {
                username = Benutzername;
            }

            using (var client = new ImapClient()) {
                var logPrefix = MethodBase.GetCurrentMethod()?.Name;
                Log.Debug(string.Format("{0}: {1} {2} {3}@{4} ****", logPrefix, servername, portnummer, username, domain));

                // The server certificate is accepted only when the TLS handshake reports no policy
                // errors; see certificateValidationCallback.
                client.ServerCertificateValidationCallback = certificateValidationCallback;

                client.Connect(servername, portnummer, MailKit.Security.SecureSocketOptions.SslOnConnect);
                var credential = new NetworkCredential(username, passwd, domain);
                client.Authenticate(credential);
                // inbox to open and read
                client.Inbox.Open(FolderAccess.ReadOnly);
                Log.Debug(logPrefix + ": client connected");

                // Returns the UIDs of every message in the inbox. Already processed ones are
                // filtered inside the loop, so the progress count includes the skipped messages.
                var uids = client.Inbox.Search(SearchQuery.All);
                var count = uids.Count;
                int i = 1;
                foreach (var uid in uids) {
                    worker?.ReportProgress(i++.PercentageFrom(count));
                    // Re-read on every pass because updateHöchsteBereitsAbgefragteId may have
                    // raised it in the previous pass. Example: with a stored maximum of 120 and
                    // inbox UIDs 118 to 125, UIDs 118, 119 and 120 are skipped and 121 onward are
                    // fetched.
                    var id = HöchsteBereitsAbgefragteId;

                    // die E-Mails, für die schon Kommunikationen vorhanden sind, müssen nicht nochmals geprüft werden
                    if (id.HasValue && uid.Id <= id.Value)
                        continue;

                    Log.Information(string.Format("{0}: new mail found ({1})", logPrefix, uid.Id));
                    id = ((int?)uid.Id);
                    var message = client.Inbox.GetMessage(uid);
                    if (message == null) continue;

                    worker?.ReportProgress(i.PercentageFrom(count), message.Subject);
                    var messageId = message.MessageId;

                    // A message whose Message-ID already belongs to a stored Kommunikation is
                    // skipped without raising the stored maximum. A later new message in the same
                    // run then raises it past this UID.
                    var kommunikation = ObjectByValue<Kommunikation>("MessageId", messageId);
                    if (kommunikation != null) continue;

                    kommunikation = Kommunikation.NewObject();
                    try {
                        kommunikation.EMailPostfach = this;
                        kommunikation.DatenÜbernehmen(((int?)uid.Id), message);
                        kommunikation.WriteToDatabase(true);
                        VerwaltungVonKommunikationen.AlleAktualisieren();
                    } catch (Exception e) {
                        // A failed save is logged and the run stops before the maximum is
                        // advanced, so this message is fetched again on the next run.
                        Log.Error(string.Format("{0}: Fehler beim Anlegen der Kommunikation {1}", logPrefix, kommunikation.Id), e);
                        break;
                    }
                    // Reached only after a successful save, so the maximum advances one message at
                    // a time and is written to the database each time.
                    updateHöchsteBereitsAbgefragteId(id);
                }

                client.Disconnect(true);
                Log.Debug(logPrefix + ": client disconnected");
            }
        }

        /// <summary>
        /// Returns true only for SslPolicyErrors.None. A name mismatch, a chain problem or a
        /// missing certificate rejects the connection, and the subject and errors are logged
        /// beforehand.
        /// </summary>
        private bool certificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslpolicyerrors) {
            Log.Debug(string.Format("{0}: {1} {2}", MethodBase.GetCurrentMethod().Fullname(), certificate?.Subject,
                sslpolicyerrors));
            return sslpolicyerrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// All three handlers ignore their arguments and recompute Anzeige, because Bezeichnung,
        /// Benutzername and Servername all feed it.
        /// </summary>
        public void BezeichnungChanged(string previousValue, string newValue) {
            updateAnzeige();
        }

        public void ServernameChanged(string previousValue, string newValue) {
            updateAnzeige();
        }

        public void BenutzernameChanged(string previousValue, string newValue) {
            updateAnzeige();
        }

        /// <summary>
        /// worker is dereferenced without a null check, so the caller must supply one. Every
        /// Kommunikation that references this mailbox's Id is loaded in Id order and deleted one at
        /// a time, with each subject reported. When nothing matches, only the result text is set.
        /// </summary>
        private void kommunikationenLöschen(BackgroundWorker worker) {
            worker.ReportProgress(0, "Das Löschen wird vorbereitet....");
            var sql = $"select x.* from Kommunikation x where x.EMailPostfach={Id} order by x.Id";
            var kommunikationen = ObjectsUsingSql<Kommunikation>(sql);

            if (kommunikationen == null || !kommunikationen.Any()) {
                ergebnisVomLöschen = "Es sind keine Kommunikationen aus diesem E-Mail-Postfach vorhanden.";
                return;
            }

            var count = kommunikationen.Count;
            int i = 1;
            foreach (var kom in kommunikationen) {
                worker.ReportProgress(i++.PercentageFrom(count), kom.Betreff);
                kom.DeleteInDatabase();
            }

            ergebnisVomLöschen = $"Es wurden {count} Kommunikationen gelöscht.";
        }

        private void updateAnzeige() {
            if (!string.IsNullOrWhiteSpace(Bezeichnung)) {
                Anzeige = Bezeichnung;
            } else if (!string.IsNullOrWhiteSpace(Benutzername) && Benutzername.Contains("@")) {
                Anzeige = Benutzername;
            } else
                Anzeige = Benutzername + "@" + Servername;
        }

        /// <summary>
        /// Stores newId only if it is above the current maximum, then writes the whole mailbox to
        /// the database. A null current maximum makes the lifted comparison false, so the first UID
        /// is stored. An equal or lower id returns without a write.
        /// </summary>
        private void updateHöchsteBereitsAbgefragteId(int? newId) {
            var currentMaxId = HöchsteBereitsAbgefragteId;
            if (currentMaxId >= newId)
                return;

            Log.Debug(MethodBase.GetCurrentMethod()?.Name + ": " + $"new maxId {newId}");
            HöchsteBereitsAbgefragteId = newId;
            WriteToDatabase(true);
        }
    }
}
