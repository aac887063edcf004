/*
 * Behaviour of Kommunikation, a stored communication such as an e-mail. DatenÜbernehmen fills it
 * from a MimeKit message and creates Kommunikationspartner compositions for the sender, To and Cc
 * addresses. Attachments become Kommunikationsanhang compositions, with their content saved to
 * files in the temp folder. Several values are derived from stored ones: single-line text,
 * direction, hidden flag and colors; a subject change also derives the subject without prefixes,
 * the ticket number and the original subject. The direction compares each party's organisation
 * with EigeneOrganisation, which is read from KonfigurationShare and cached in a static field.
 * Actions called with an IObjectAdministration save attachments to the user's Downloads folder,
 * open a ticket link or hide and show the entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;
using MimeKit;
using Serilog;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Betreff, Inhalt, Ersteller, the partner lists and the display and color values are used here
    /// but not declared here; this class derives them from each other.
    /// </summary>
    public class Kommunikation: KommunikationBase, IKommunikation
    {
        /// <summary>
        /// Static and shared by all instances; it is filled on the first read and never refreshed.
        /// </summary>
        private static Organisation eigeneOrganisation;


        public static string GetColumnNamesAsString(string name)
        {
            // Produces "x.Id" style column lists for the hand-built SQL below.
            return ColumnNames.Select(x => name + "." + x).ToCommaSeparatedString();
        }


        /// <summary>
        /// Recomputes the derived values from the stored ones; updateRichtung sets the colors from
        /// the Ausgeblendet value present before updateAusgeblendet runs.
        /// </summary>
        public void Aktualisieren()
        {
            updateUrsprünglicherBetreff();
            updateTextinhalt();
            UpdateErstellerAnzeige();
            UpdateKommunikationspartnerAnzeige();
            UpdateBeobachterAnzeige();
            updateRichtung();
            updateAusgeblendet();
        }

        public void DatenÜbernehmen(int? messageId, MimeMessage message)
        {
            // Throws before any value is taken over if no e-mail channel is configured.
            Kanal = KonfigurationShare.Singleton.KanalFürEMail ?? throw new Exception("KanalFürEMail ist nicht konfiguriert.");
            MessageId = message.MessageId;
            NachrichtenId = messageId;
            // The message date carries an offset and is stored as local time.
            Zeitpunkt = message.Date.LocalDateTime;
            Betreff = message.Subject;
            Inhalt = message.GetHtmlInhalt();
            updateTextinhalt();
            // Address lists are passed as strings; a missing To or Cc list is null and is skipped
            // by the setters.
            erstellerSetzen(message.From?.ToString());
            empfängerSetzen(message.To?.ToString());
            beobachterSetzen(message.Cc?.ToString());
            anhängeSetzen(message.Attachments);
            // Direction and hidden flag depend on the sender and recipients set above, so they
            // must run after them.
            updateRichtung();
            updateAusgeblendet();
        }

        public void UpdateErstellerAnzeige()
        {
            ErstellerAnzeige = Ersteller?.Ansprechperson?.Anzeige;
        }

        public void UpdateKommunikationspartnerAnzeige()
        {
            KommunikationspartnerAnzeige = Kommunikationspartner.Select(x => x.Ansprechperson?.Anzeige).ToCommaSeparatedString();
        }

        public void UpdateBeobachterAnzeige()
        {
            BeobachterAnzeige = Beobachter.Select(x => x.Ansprechperson?.Anzeige).ToCommaSeparatedString();
        }

        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            // New objects get the current time and are written to the database at once.
            Zeitpunkt = DateTime.Now;
            WriteToDatabase(weakRelations: true);
        }

        /// <summary>
        /// Both parameters are unused; all three derived values are computed from the current
        /// Betreff.
        /// </summary>
        public void BetreffChanged(string previousValue, string newValue)
        {
            updateBetreffOhnePräfix();
            updateTicketnummerAusBetreff();
            updateUrsprünglicherBetreff();
        }

        /// <summary>
        /// The colors depend on Ausgeblendet, so they are recomputed on every change.
        /// </summary>
        public void AusgeblendetChanged(bool? previousValue, bool? newValue)
        {
            updateForeColor();
            updateBackColor();
        }

        public override string AlleAnhängeSpeichern(IObjectAdministration admin)
        {
            // Every path returns null; with no attachments nothing is saved or opened.
            if (Anhänge == null || !Anhänge.Any())
                return null;
            string filePath;
            // One attachment goes straight into Downloads; several go into a subfolder named by
            // the Loid in "N" format (32 hex digits, no hyphens), or by ToString when there is no
            // Loid.
            if (Anhänge.Count == 1)
            {
                filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                Anhänge.First().Dokument?.GetLocalCopySync(filePath);
            }
            else
            {
                filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", Loid?.ToString("N") ?? ToString());
                foreach (Kommunikationsanhang anhang in Anhänge)
                {
                    anhang.Dokument?.GetLocalCopySync(filePath);
                }
            }
            Process.Start(filePath);
            return null;
        }

        public override string TicketÖffnen(IObjectAdministration admin)
        {
            string präfix = KonfigurationShare.Singleton.TicketverweisPräfix;
            string suffix = KonfigurationShare.Singleton.TicketverweisSuffix;
            if (string.IsNullOrEmpty(präfix))
                throw new Exception("TicketverweisPräfix ist nicht konfiguriert.");
            if (string.IsNullOrEmpty(suffix))
                throw new Exception("TicketverweisSuffix ist nicht konfiguriert.");
            // Looks first for the oldest communication with the same ticket number whose content
            // contains the link prefix; otherwise, for the one with a similar subject created
            // closest in time.
            var k = findKommunikationByTicketnummerAndInhalt(präfix) ?? findKommunikationByBetreffOhnePräfixAndInhalt(präfix);
            var inhalt = k?.Inhalt;
            if (string.IsNullOrEmpty(inhalt))
                return "Keinen passenden Kommunikationsinhalt gefunden.";
            // The link runs from the prefix up to, but not including, the suffix found after it;
            // with prefix "PRE" and suffix "SUF", content "x PRE42SUF y" gives "PRE42".
            var startIndex = inhalt.IndexOf(präfix, StringComparison.OrdinalIgnoreCase);
            var endIndex = inhalt.IndexOf(suffix, startIndex, StringComparison.OrdinalIgnoreCase);
            var link = inhalt.Substring(startIndex, endIndex - startIndex);
            Process.Start(link);
            return null;
        }

        public override string AnhangSpeichern(IObjectAdministration admin)
        {
            // Acts on the selected row of the Anhänge grid; with no row selected, nothing happens.
            var anhang = admin.SelectedRow("Anhänge") as Kommunikationsanhang;
            if (anhang == null)
                return null;
            var filePath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";
            anhang.Dokument?.GetLocalCopySync(filePath);
            Process.Start(filePath);
            return null;
        }

        public override string Ausblenden(IObjectAdministration admin)
        {
            Ausgeblendet = true;
            return null;
        }

        public override string Einblenden(IObjectAdministration admin)
        {
            Ausgeblendet = false;
            return null;
        }

        public static Organisation EigeneOrganisation
        {
            get
            {
                if (eigeneOrganisation != null)
                    return eigeneOrganisation;
                var k = FirstObject<KonfigurationShare>();
                var org = k?.EigeneOrganisation;
                eigeneOrganisation = org;
                return org;
            }
        }


        /// <summary>
        /// Both values go through ToSqlString before being placed between quotes; this object
        /// itself can match if its own content contains the text.
        /// </summary>
        private Kommunikation findKommunikationByTicketnummerAndInhalt(string inhalt)
        {
            var sql = "select top 1 " + GetColumnNamesAsString("x") + " from " + KommunikationBase.TableName + " x where x.TicketnummerAusBetreff='" + TicketnummerAusBetreff.ToSqlString() + "' and x.Inhalt like '%" + inhalt.ToSqlString() + "%' order by x.Id asc";
            return ObjectUsingSql<Kommunikation>(sql);
        }

        private Kommunikation findKommunikationByBetreffOhnePräfixAndInhalt(string inhalt)
        {
            // Uses SQL Server syntax; rows are ordered by the absolute number of minutes between
            // their CreatedOn and this object's CreatedOn, so the nearest in time comes first.
            var sql = "select top 1 " + GetColumnNamesAsString("x") + " from " + KommunikationBase.TableName + " x where x.BetreffOhnePräfix like '%" + BetreffOhnePräfix.ToSqlString() + "%' and x.Inhalt like '%" + inhalt.ToSqlString() + "%' order by abs(datediff(minute, x.CreatedOn, convert(datetime, '" + CreatedOn.ToSqlString() + "'))) asc";
            return ObjectUsingSql<Kommunikation>(sql);
        }

        private void anhängeSetzen(IEnumerable<MimeEntity> attachments)
        {
            if (attachments == null)
                return;
            foreach (var attachment in attachments)
            {
                anhangSetzen(attachment);
            }
        }

        private void anhangSetzen(MimeEntity attachment)
        {
            var a = NewComposition<Kommunikationsanhang>("Kommunikation");
            var name = namenErmitteln(attachment);
            a.Bezeichnung = name;
            // If saving the content fails, the error is logged and the attachment is still
            // written, without a document.
            try
            {
                a.v_Dokument.ValueAsFilePath = anhangSpeichern(attachment, name);
            }
            catch (Exception e)
            {
                Log.Error(MethodBase.GetCurrentMethod()?.Name??"", e);
            }
            a.WriteToDatabase(weakRelations: true);
        }

        private string namenErmitteln(MimeEntity attachment)
        {
            // The Content-Disposition file name comes first, then the Content-Type name; for media
            // type "message" (for example, message/rfc822) the fallback is "Nachricht.eml",
            // otherwise "Anhang".
            string name = attachment.ContentDisposition?.FileName ?? attachment.ContentType?.Name;
            if (!string.IsNullOrWhiteSpace(name))
                return name;
            return "message".Equals(attachment.ContentType?.MediaType) ? "Nachricht.eml" : "Anhang";
        }

        private string anhangSpeichern(MimeEntity attachment, string filename = null)
        {
            // GetTempFileName creates an empty file; it is deleted at once and only its directory,
            // the temp folder, is used.
            string tempFileName = Path.GetTempFileName();
            File.Delete(tempFileName);
            var dirPath = Path.GetDirectoryName(tempFileName) ?? Directory.GetCurrentDirectory();
            if (string.IsNullOrWhiteSpace(filename))
                filename = namenErmitteln(attachment);
            Log.Debug(MethodBase.GetCurrentMethod()?.Name + ": " + dirPath + ", " + filename);
            // GetFileName drops any directory part, so "../x.pdf" becomes "x.pdf"; a name made
            // only of dots becomes "Anhang".
            string dateiname = Path.GetFileName(filename);
            if (string.IsNullOrWhiteSpace(dateiname) || dateiname.Trim('.').Length == 0)
                dateiname = "Anhang";
            string dldFile = Path.Combine(dirPath, dateiname);
            // File.Create overwrites an existing file of the same name.
            using (var fileStream = File.Create(dldFile))
            {
                // An attached message is written whole as MIME, while other parts have their
                // transfer encoding decoded; any other entity type makes the cast throw, and
                // anhangSetzen catches and logs that.
                if (attachment is MessagePart rfc822)
                {
                    rfc822.Message.WriteTo(fileStream);
                }
                else
                {
                    var part = (MimePart) attachment;
                    part.Content.DecodeTo(fileStream);
                }
            }
            return dldFile;
        }

        private void beobachterSetzen(string cc)
        {
            if (string.IsNullOrEmpty(cc))
                return;
            // MimeKit parsing flattens groups into single mailboxes; if parsing fails, the text is
            // split on ';' and ','. Each address becomes one Beobachter composition.
            string[] cs = InternetAddressList.TryParse(cc, out var ccListe) ? ccListe.Mailboxes.Select(x => x.ToString()).ToArray() : cc.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var c in cs)
            {
                var email = EMailAdresse.AssureByEMailAdresse(c);
                var person = email?.Ansprechperson;
                Kommunikationspartner beo = NewComposition<Kommunikationspartner>("Beobachter");
                beo.Organisation = person?.Organisation;
                beo.Ansprechperson = person;
                beo.EMailAdresse = email;
                beo.WriteToDatabase(weakRelations: true);
            }
        }

        private void empfängerSetzen(string to)
        {
            if (string.IsNullOrEmpty(to))
                return;
            // Same as for Cc, but each address becomes a composition under
            // "Kommunikationspartner".
            string[] tos = InternetAddressList.TryParse(to, out var toListe) ? toListe.Mailboxes.Select(x => x.ToString()).ToArray() : to.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var receiver in tos)
            {
                var email = EMailAdresse.AssureByEMailAdresse(receiver);
                var person = email?.Ansprechperson;
                Kommunikationspartner part = NewComposition<Kommunikationspartner>("Kommunikationspartner");
                part.Organisation = person?.Organisation;
                part.Ansprechperson = person;
                part.EMailAdresse = email;
                part.WriteToDatabase(weakRelations: true);
            }
        }

        private void erstellerSetzen(string from)
        {
            var email = EMailAdresse.AssureByEMailAdresse(from);
            var person = email?.Ansprechperson;
            // Ersteller must already exist; it is reused, not created here.
            Kommunikationspartner creator = Ersteller;
            creator.Organisation = person?.Organisation;
            creator.Ansprechperson = person;
            creator.EMailAdresse = email;
            creator.WriteToDatabase(weakRelations: true);
        }

        private void updateTextinhalt()
        {
            // Textinhalt is kept on a single line: no-break spaces and line breaks become spaces,
            // then runs of spaces are collapsed.
            var s = HtmlToText.ConvertHtml(Inhalt);
            if (string.IsNullOrEmpty(s))
            {
                Textinhalt = s;
                return;
            }
            if (s.Contains("\u00A0"))
                s = s.Replace("\u00A0", " ");
            // "\r\n" is replaced before a lone "\n", so a Windows line break becomes one space,
            // not two.
            if (s.Contains("\r\n"))
                s = s.Replace("\r\n", " ");
            if (s.Contains("\n"))
                s = s.Replace("\n", " ");
            // Each pass halves runs of spaces until none are left; for example, four spaces become
            // two, then one.
            for (; s.Contains("  "); s = s.Replace("  ", " "))
            {
            }
            Textinhalt = s;
        }

        private void updateBetreffOhnePräfix()
        {
            BetreffOhnePräfix = getBetreffOhnePräfix(Betreff);
        }

        private void updateUrsprünglicherBetreff()
        {
            UrsprünglicherBetreff = getUrsprünglicherBetreff(Betreff);
        }

        private void updateTicketnummerAusBetreff()
        {
            TicketnummerAusBetreff = getTicketnummer(Betreff);
        }

        private void updateAusgeblendet()
        {
            // Ausgeblendet becomes true only when the sender's address has BeiEmpfangAusblenden
            // set; otherwise it is false, never null, and this overwrites any manual setting.
            var bei_Empfang_ausblenden = Ersteller?.EMailAdresse?.BeiEmpfangAusblenden == true;
            Ausgeblendet = bei_Empfang_ausblenden;
        }

        private void updateRichtung()
        {
            Richtung = getRichtung();
            updateForeColor();
            updateBackColor();
        }

        private void updateBackColor()
        {
            // A hidden entry is always gray; Ausgang matches no case and gets null colors.
            BackColor = Ausgeblendet == true
                ? "DarkGray"
                : "Intern".Equals(Richtung)
                    ? "LightBlue"
                    : "Eingang".Equals(Richtung)
                        ? "Gold"
                        : null;
        }

        private void updateForeColor()
        {
            ForeColor = Ausgeblendet == true
                ? "White"
                : "Intern".Equals(Richtung)
                    ? "Black"
                    : "Eingang".Equals(Richtung)
                        ? "Black"
                        : null;
        }

        /// <summary>
        /// Strips stacked reply, forward and meeting prefixes recursively, case-insensitively and
        /// trimming each time; "AW: WG: Angebot" becomes "Angebot". Each Substring length equals
        /// its prefix length, and "fwd:" is checked before "fw:".
        /// </summary>
        private static string getBetreffOhnePräfix(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            s = s.Trim();
            if (s.StartsWith("re:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(3));
            if (s.StartsWith("fwd:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(4));
            if (s.StartsWith("fw:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(3));
            if (s.StartsWith("aw:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(3));
            if (s.StartsWith("wg:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(3));
            if (s.StartsWith("Abgelehnt:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(10));
            if (s.StartsWith("Abgesagt:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(9));
            if (s.StartsWith("Accepted:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(9));
            if (s.StartsWith("Akzeptiert:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(11));
            if (s.StartsWith("Alle abgelehnt:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(15));
            if (s.StartsWith("Angenommen:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(11));
            if (s.StartsWith("Declined:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(9));
            if (s.StartsWith("Meeting Forward Notification:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(29));
            if (s.StartsWith("Mit Vorbehalt:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(14));
            if (s.StartsWith("New Time Proposed:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(18));
            if (s.StartsWith("Tentative:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(10));
            if (s.StartsWith("Zugesagt:", StringComparison.OrdinalIgnoreCase))
                return getBetreffOhnePräfix(s.Substring(9));
            return s.Trim();
        }

        private static string getBetreffOhneTicketQualifier(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            s = s.Trim();
            if (string.IsNullOrWhiteSpace(s))
                return null;
            if (!s.StartsWith("Ticket", StringComparison.OrdinalIgnoreCase) &&
                !s.StartsWith("Nachfrage zum ", StringComparison.OrdinalIgnoreCase) &&
                !s.StartsWith("Änderung des Ticket", StringComparison.OrdinalIgnoreCase) &&
                !s.StartsWith("Erinnerungszeit des freigegebenen Tickets erreicht", StringComparison.OrdinalIgnoreCase))
                return s;
            int index = s.IndexOf(": ", StringComparison.OrdinalIgnoreCase);
            // Returns the text after the first ": " when there is one, otherwise the text
            // unchanged; "Ticket 5: Drucker defekt" becomes "Drucker defekt".
            return !(index >= 0 || s.Length < index + 2) ? s : s.Substring(index + 2).Trim();
        }

        private static string getBetreffOhneQualifier(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            s = s.Trim();
            if (string.IsNullOrWhiteSpace(s))
                return null;
            if (!s.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                return s;
            int index = s.IndexOf("]", StringComparison.OrdinalIgnoreCase);
            // Removes everything up to and including the first "]" and repeats; "[Ext] [Intern]
            // Frage" becomes "Frage". Text with "[" but no "]" stays as it is.
            return !(index >= 0 || s.Length < index + 1) ? s : getBetreffOhneQualifier(s.Substring(index + 1));
        }

        private static string getUrsprünglicherBetreff(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            string b = s;
            bool veränderung;
            // The three strippers can expose each other's prefixes, so they are repeated until a
            // pass changes nothing. "AW: [Ext] Ticket 5: WG: Test" takes four passes to become
            // "Test". "AW:" alone ends as null.
            do
            {
                string b2 = getBetreffOhnePräfix(b);
                b2 = getBetreffOhneTicketQualifier(b2);
                b2 = getBetreffOhneQualifier(b2);
                veränderung = !Equals(b2, b);
                b = b2;
            } while (veränderung);
            return b;
        }

        private static string getTicketnummer(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return null;
            // Configuration is checked only for a subject that is not empty or blank; a missing
            // prefix or suffix then throws.
            string präfix = KonfigurationShare.Singleton.TicketnummerPräfix;
            string suffix = KonfigurationShare.Singleton.TicketnummerSuffix;
            if (string.IsNullOrEmpty(präfix))
                throw new Exception("TicketnummerPräfix ist nicht konfiguriert.");
            if (string.IsNullOrEmpty(suffix))
                throw new Exception("TicketnummerSuffix ist nicht konfiguriert.");
            int indexPräfix = s.IndexOf(präfix, StringComparison.OrdinalIgnoreCase);
            if (indexPräfix < 0)
                return null;
            int indexSuffix = s.IndexOf(suffix, indexPräfix, StringComparison.OrdinalIgnoreCase);
            if (indexSuffix < 0)
                return null;
            // The ticket number is the text from the prefix up to the suffix, with the prefix
            // removed and "#" put in front; with prefix "PRE" and suffix "SUF", "AW: PRE1234SUF"
            // gives "#1234".
            string nummer = s.Substring(indexPräfix, indexSuffix - indexPräfix).Replace(präfix, "");
            return "#" + nummer;
        }

        private string getRichtung()
        {
            // Eingang if the sender is outside the own organisation; otherwise Ausgang if any To
            // or Cc person is outside it; otherwise Intern.
            return istVonExtern() ? "Eingang" : (istAuchAnExtern() ? "Ausgang" : "Intern");
        }

        private bool istVonExtern()
        {
            // A sender without an organisation counts as external whenever EigeneOrganisation is
            // set.
            return !Equals(Ersteller?.Ansprechperson?.Organisation, EigeneOrganisation);
        }

        private bool istAuchAnExtern()
        {
            return Kommunikationspartner.Any(x => !Equals(x.Ansprechperson?.Organisation, EigeneOrganisation))
                    || Beobachter.Any(x => !Equals(x.Ansprechperson?.Organisation, EigeneOrganisation));
        }
    }
}
