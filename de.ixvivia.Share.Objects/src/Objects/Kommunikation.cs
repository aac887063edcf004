/*
 * Records an e-mail or other communication as a persisted object and keeps its derived fields in
 * step. DatenÜbernehmen copies a MimeKit message into the object. It writes the sender, To and Cc
 * addresses as Kommunikationspartner compositions and each attachment as a Kommunikationsanhang
 * with its file. It then recomputes the display texts, the direction and the hidden state. The
 * Betreff hooks strip reply, forward and meeting prefixes and bracketed or ticket qualifiers, and
 * extract a ticket number between configured delimiters. Command methods save attachments into the
 * user's Downloads folder or open a link found in a related communication, and direction and
 * colors depend on the organisation cached in the shared static EigeneOrganisation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

using Serilog;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kommunikation
    /// </summary>
    public class Kommunikation : KommunikationBase, IKommunikation
    {
        //===============public===============

        #region Properties

        /// <summary>
        /// Column Names
        /// </summary>
        public static string GetColumnNamesAsString(string name) =>
            ColumnNames.Select(x => name + "." + x).ToCommaSeparatedString();

        /// <summary>
        /// Recomputes the derived text and display fields from the current Betreff, Inhalt and
        /// partners. updateRichtung runs before updateAusgeblendet, as in DatenÜbernehmen, so the
        /// colors it sets use the Ausgeblendet value from before this call; AusgeblendetChanged
        /// holds the recoloring for a changed flag.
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

        #endregion Properties

        #region init

        /// <summary>
        /// Datenübernahme
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void DatenÜbernehmen(int? messageId, MimeKit.MimeMessage message)
        {
            // The channel is checked before anything else is assigned: without a configured e-mail
            // channel the method throws and the object keeps its earlier values.
            Kanal = KonfigurationShare.Singleton.KanalFürEMail ?? throw new Exception($"{nameof(KonfigurationShare.KanalFürEMail)} ist nicht konfiguriert.");
            MessageId = message.MessageId;
            NachrichtenId = messageId;
            // Date is a DateTimeOffset and LocalDateTime converts it to the machine's zone, so a
            // message sent at 10:00 +00:00 is stored as 12:00 on a machine at +02:00.
            Zeitpunkt = message.Date.LocalDateTime;
            Betreff = message.Subject;
            Inhalt = message.GetHtmlInhalt();
            // Textinhalt is derived from Inhalt, so it must be refreshed right after Inhalt is
            // assigned.
            updateTextinhalt();
            // Each address setter writes its partner records at once; the headers are passed in
            // their string form and parsed again inside the setters.
            erstellerSetzen(message.From?.ToString());
            empfängerSetzen(message.To?.ToString());
            beobachterSetzen(message.Cc?.ToString());
            // Attachments are saved to disk and written as compositions before any display field
            // is computed.
            anhängeSetzen(message.Attachments);
            // The partner lists were read while the partners were not stored yet.
            RefreshDynamicValues();
            // These run after the refresh so they see the newly written Gesprächspartner and
            // Beobachter records, on which the direction also depends.
            UpdateKommunikationspartnerAnzeige();
            UpdateBeobachterAnzeige();
            updateRichtung();
            updateAusgeblendet();
        }

        #endregion init

        #region Update Anzeige

        /// <summary>
        /// Null when there is no Ersteller or it has no Ansprechperson.
        /// </summary>
        public void UpdateErstellerAnzeige() =>
            ErstellerAnzeige = Ersteller?.Ansprechperson?.Anzeige;

        /// <summary>
        /// Joins the Anzeige of every partner's Ansprechperson with ToCommaSeparatedString; a
        /// partner without an Ansprechperson contributes a null entry.
        /// </summary>
        public void UpdateKommunikationspartnerAnzeige() =>
            KommunikationspartnerAnzeige = this.Kommunikationspartner.Select(x => x.Ansprechperson?.Anzeige).ToCommaSeparatedString();

        public void UpdateBeobachterAnzeige() =>
            BeobachterAnzeige = Beobachter.Select(x => x.Ansprechperson?.Anzeige).ToCommaSeparatedString();

        #endregion Update Anzeige

        #region Properties

        /// <summary>
        /// After the base initialisation, stamps the new communication with the current local time
        /// and writes it to the database immediately.
        /// </summary>
        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            Zeitpunkt = DateTime.Now;
            WriteToDatabase(true);
        }

        #endregion Properties

        #region Ereignisse Anzeige

        /// <summary>
        /// Each derived subject field is computed from Betreff on its own, so the order of the
        /// three calls does not matter. updateTicketnummerAusBetreff throws when Betreff is not
        /// blank and the ticket-number delimiters are not configured.
        /// </summary>
        public void BetreffChanged(string previousValue, string newValue)
        {
            updateBetreffOhnePräfix();
            updateTicketnummerAusBetreff();
            updateUrsprünglicherBetreff();
        }

        /// <summary>
        /// Only the colors depend on the hidden flag; the direction stays as it is.
        /// </summary>
        public void AusgeblendetChanged(bool? previousValue, bool? newValue)
        {
            updateForeColor();
            updateBackColor();
        }

        #endregion Ereignisse Anzeige

        #region Command-Methoden

        /// <summary>
        /// With one attachment the file goes straight into Downloads. With several, they go into a
        /// subfolder named after Loid in N format (32 hex digits, no hyphens), or after ToString()
        /// when Loid is null, so attachments of different communications stay apart. Attachments
        /// without a Dokument are skipped, the folder is opened, and null is returned, unlike the
        /// text TicketÖffnen returns when it finds nothing.
        /// </summary>
        public override string AlleAnhängeSpeichern(IObjectAdministration admin)
        {
            if (Anhänge is null || !Anhänge.Any())
            {
                return null;
            }
            string folder;
            if (Anhänge.Count == 1)
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                Anhänge.First().Dokument?.GetLocalCopySync(folder);
            }
            else
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", Loid?.ToString("N") ?? ToString());
                foreach (Kommunikationsanhang a in Anhänge)
                {
                    a.Dokument?.GetLocalCopySync(folder);
                }
            }
            Process.Start(folder);
            return null;
        }

        /// <exception cref="Exception"></exception>
        public override string TicketÖffnen(IObjectAdministration admin)
        {
            // The link is taken from the stored content as running from the prefix up to, but not
            // including, the suffix. Both must be configured, or the method throws before any
            // query runs.
            string präfix = KonfigurationShare.Singleton.TicketverweisPräfix;
            string suffix = KonfigurationShare.Singleton.TicketverweisSuffix;
            if (string.IsNullOrEmpty(präfix))
            {
                throw new Exception($"{nameof(KonfigurationShare.TicketverweisPräfix)} ist nicht konfiguriert.");
            }
            if (string.IsNullOrEmpty(suffix))
            {
                throw new Exception($"{nameof(KonfigurationShare.TicketverweisSuffix)} ist nicht konfiguriert.");
            }
            // First tries the oldest communication with the same ticket number whose content
            // contains the prefix. Failing that, it takes the one with a matching prefix-free
            // subject created closest in time to this one.
            string inhalt = (findKommunikationByTicketnummerAndInhalt(präfix) ?? findKommunikationByBetreffOhnePräfixAndInhalt(präfix))?.Inhalt;
            if (string.IsNullOrEmpty(inhalt))
            {
                return "Keinen passenden Kommunikationsinhalt gefunden.";
            }
            int start = inhalt.IndexOf(präfix, StringComparison.OrdinalIgnoreCase);
            int ende = inhalt.IndexOf(suffix, start, StringComparison.OrdinalIgnoreCase);
            Process.Start(inhalt.Substring(start, ende - start));
            return null;
        }


        public override string AnhangSpeichern(IObjectAdministration admin)
        {
            // Uses the row selected in the Anhänge grid; with nothing selected, or a row of
            // another type, it returns null and does nothing.
            Kommunikationsanhang row = admin.SelectedRow(nameof(Anhänge)) as Kommunikationsanhang;
            if (row is null)
            {
                return null;
            }

            // Unlike AlleAnhängeSpeichern, the path is joined with a backslash by string
            // concatenation and always targets Downloads itself.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";
            row.Dokument?.GetLocalCopySync(folder);
            Process.Start(folder);
            return null;
        }

        public override string Ausblenden(IObjectAdministration admin)
        {
            // Setting the flag is all the command does; AusgeblendetChanged holds the recoloring.
            Ausgeblendet = true;
            return null;
        }

        public override string Einblenden(IObjectAdministration admin)
        {
            Ausgeblendet = false;
            return null;
        }

        #endregion Command-Methoden

        #region Eigene Organisation

        /// <summary>
        /// Shared by all communications through the static field once a non-null organisation is
        /// found. While the configuration has none, every access queries
        /// FirstObject&lt;KonfigurationShare&gt;() again, and nothing in this class clears the
        /// cache afterwards.
        /// </summary>
        public static Organisation EigeneOrganisation
        {
            get
            {
                if (eigeneOrganisation is not null)
                {
                    return eigeneOrganisation;
                }
                Organisation o = Object.FirstObject<KonfigurationShare>()?.EigeneOrganisation;
                eigeneOrganisation = o;
                return o;
            }
        }

        #endregion Eigene Organisation


        //===============private===============

        private static Organisation eigeneOrganisation;

        #region Methods (command relevant)

        /// <summary>
        /// Returns the oldest match by Id that has the same TicketnummerAusBetreff and an Inhalt
        /// containing the given text anywhere; the values are put into the SQL text through
        /// ToSqlString.
        /// </summary>
        private Kommunikation findKommunikationByTicketnummerAndInhalt(string inhalt)
        {
            return ObjectUsingSql<Kommunikation>(
                    $"select top 1 {GetColumnNamesAsString("x")} " +
                    $"from {KommunikationBase.TableName} x " +
                    $"where x.TicketnummerAusBetreff='{TicketnummerAusBetreff.ToSqlString()}' " +
                    $"and x.Inhalt like '%{inhalt.ToSqlString()}%' " +
                    "order by x.Id asc"
                    );
        }

        /// <summary>
        /// Matches communications whose prefix-free subject contains this one's and whose content
        /// contains the given text. It prefers the one whose CreatedOn lies the fewest minutes from
        /// this object's, and this row itself can qualify.
        /// </summary>
        private Kommunikation findKommunikationByBetreffOhnePräfixAndInhalt(string inhalt)
        {
            return ObjectUsingSql<Kommunikation>(
                    $"select top 1 {GetColumnNamesAsString("x")} " +
                    $"from {KommunikationBase.TableName} x " +
                    $"where x.BetreffOhnePräfix like '%{BetreffOhnePräfix.ToSqlString()}%' " +
                    $"and x.Inhalt like '%{inhalt.ToSqlString()}%' " +
                    $"order by abs(datediff(minute, x.CreatedOn, convert(datetime, '{CreatedOn.ToSqlString()}'))) asc"
                    );
        }

        #endregion Methods (command relevant)

        #region Empfänger, Beobachter

        /// <summary>
        /// A null attachment list is ignored; each entry becomes its own Kommunikationsanhang.
        /// </summary>
        private void anhängeSetzen(IEnumerable<MimeKit.MimeEntity> attachments)
        {
            if (attachments is null)
            {
                return;
            }
            foreach (MimeKit.MimeEntity a in attachments)
            {
                anhangSetzen(a);
            }
        }

        /// <summary>
        /// The composition is written even when saving the file failed. The error is logged and the
        /// record keeps its Bezeichnung without a document path, so one broken attachment does not
        /// stop the rest of the import.
        /// </summary>
        private void anhangSetzen(MimeKit.MimeEntity attachment)
        {
            Kommunikationsanhang ka = NewComposition<Kommunikationsanhang>(nameof(Kommunikation));
            string name = namenErmitteln(attachment);
            ka.Bezeichnung = name;
            try
            {
                ka.v_Dokument.ValueAsFilePath = anhangSpeichern(attachment, name);
            }
            catch (Exception x)
            {
                Log.Error(System.Reflection.MethodInfo.GetCurrentMethod()?.Name ?? "", x);
            }
            ka.WriteToDatabase(true);
        }

        /// <summary>
        /// Prefers the Content-Disposition file name, then the Content-Type name parameter. A
        /// nameless attached message becomes Nachricht.eml and anything else Anhang; the MediaType
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        private string namenErmitteln(MimeKit.MimeEntity attachment)
        {
            string filename = attachment.ContentDisposition?.FileName ?? attachment.ContentType?.Name;
            if (!string.IsNullOrWhiteSpace(filename))
            {
                return filename;
            }
            return "message".Equals(attachment.ContentType?.MediaType) ? "Nachricht.eml" : "Anhang";
        }

        private string anhangSpeichern(MimeKit.MimeEntity attachment, string filename = null)
        {
            // GetTempFileName creates an empty file under a unique name; it is deleted at once and
            // only its directory is used. Attachments therefore land in the temp folder under
            // their own names, and File.Create overwrites an existing file of the same name.
            string tempFilename = Path.GetTempFileName();
            File.Delete(tempFilename);
            string path = Path.GetDirectoryName(tempFilename) ?? Directory.GetCurrentDirectory();
            if (string.IsNullOrWhiteSpace(filename))
            {
                filename = namenErmitteln(attachment);
            }
            // GetFileName drops any directory part of a name taken from the mail, so '../../x.pdf'
            // becomes 'x.pdf' and stays in the temp folder; '.' and '..' fall back to the default
            // names below.
            filename = Path.GetFileName(filename);
            if (string.IsNullOrWhiteSpace(filename) || filename == "." || filename == "..")
            {
                filename = "message".Equals(attachment.ContentType?.MediaType) ? "Nachricht.eml" : "Anhang";
            }
            Log.Debug($"{System.Reflection.MethodInfo.GetCurrentMethod()?.Name}: {path}, {filename}");
            string fpn = Path.Combine(path, filename);
            using (FileStream stream = File.Create(fpn))
            {
                // An attached message is written out whole as RFC 822 text. Any other entity is
                // cast to MimePart and its content decoded from the transfer encoding; a cast that
                // fails throws, and anhangSetzen catches and logs it.
                if (attachment is MimeKit.MessagePart rfc822)
                {
                    rfc822.Message.WriteTo(stream);
                }
                else
                {
                    MimeKit.MimePart part = (MimeKit.MimePart)attachment;
                    part.Content.DecodeTo(stream);
                }
            }
            return fpn;
        }

        private void beobachterSetzen(string cc)
        {
            if (string.IsNullOrEmpty(cc))
            {
                return;
            }
            // On successful parsing, each mailbox, including those inside address groups, becomes
            // one entry; if parsing fails, the raw text is split at commas and semicolons.
            string[] ccs = MimeKit.InternetAddressList.TryParse(cc, out MimeKit.InternetAddressList ccList)
                ? ccList.Mailboxes.Select(x => x.ToString()).ToArray()
                : cc.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);//[,;]
            foreach (string c in ccs)
            {
                // The organisation and contact person follow from the EMailAdresse, and all three
                // stay null when AssureByEMailAdresse returns null. Repeated addresses give
                // repeated partner records.
                EMailAdresse ea = EMailAdresse.AssureByEMailAdresse(c);
                Organisation o = ea?.Ansprechperson?.Organisation;
                Kommunikationspartner kp = NewComposition<Kommunikationspartner>("Beobachter");
                kp.Organisation = o;
                kp.Ansprechperson = ea?.Ansprechperson;
                kp.EMailAdresse = ea;
                kp.WriteToDatabase(true);
            }
        }

        private void empfängerSetzen(string to)
        {
            if (string.IsNullOrEmpty(to))
            {
                return;
            }
            // Same parsing as for Cc; recipients get the composition role Gesprächspartner instead
            // of Beobachter.
            string[] tos = MimeKit.InternetAddressList.TryParse(to, out MimeKit.InternetAddressList toList)
                ? toList.Mailboxes.Select(x => x.ToString()).ToArray()
                : to.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);//[,;]
            foreach (string t in tos)
            {
                EMailAdresse ea = EMailAdresse.AssureByEMailAdresse(t);
                Organisation o = ea?.Ansprechperson?.Organisation;
                Kommunikationspartner kp = NewComposition<Kommunikationspartner>("Gesprächspartner");
                kp.Organisation = o;
                kp.Ansprechperson = ea?.Ansprechperson;
                kp.EMailAdresse = ea;
                kp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// The sender reuses the existing Ersteller composition instead of creating one, so a
        /// second call overwrites the first sender's data.
        /// </summary>
        private void erstellerSetzen(string from)
        {
            EMailAdresse ea = EMailAdresse.AssureByEMailAdresse(from);
            Organisation o = ea?.Ansprechperson?.Organisation;
            Kommunikationspartner kp = Ersteller;
            kp.Organisation = o;
            kp.Ansprechperson = ea?.Ansprechperson;
            kp.EMailAdresse = ea;
            kp.WriteToDatabase(true);
        }

        #endregion Empfänger, Beobachter

        #region update data

        /// <summary>
        /// updateTextinhalt
        /// </summary>
        private void updateTextinhalt()
        {
            // Example: 'a', non-breaking space, 'b', CR LF, LF, 'c' becomes 'a b  c' after the
            // replacements and 'a b c' after the collapsing loop.
            string result = HtmlToText.ConvertHtml(Inhalt);
            // A null or empty conversion result is stored as it is.
            if (string.IsNullOrEmpty(result))
            {
                Textinhalt = result;
                return;
            }
            if (result.Contains('\u00A0'))
            {
                result = result.Replace('\u00A0', ' ');
            }
            // CR LF must be replaced before a lone LF; otherwise each CR LF would leave its CR
            // behind.
            if (result.Contains("\r\n"))
            {
                result = result.Replace("\r\n", " ");
            }
            if (result.Contains("\n"))
            {
                result = result.Replace("\n", " ");
            }
            // Each pass halves runs of spaces, and the loop repeats until no double space is left.
            while (result.Contains("  "))
            {
                result = result.Replace("  ", " ");
            }
            Textinhalt = result;
        }

        /// <summary>
        /// updateBetreffOhnePräfix
        /// </summary>
        private void updateBetreffOhnePräfix() => BetreffOhnePräfix = getBetreffOhnePräfix(Betreff);


        private void updateUrsprünglicherBetreff() => UrsprünglicherBetreff = getUrsprünglicherBetreff(Betreff);

        /// <summary>
        /// updateTicketnummerAusBetreff
        /// </summary>
        private void updateTicketnummerAusBetreff() => TicketnummerAusBetreff = getTicketnummer(Betreff);

        /// <summary>
        /// updateAusgeblendet
        /// </summary>
        private void updateAusgeblendet() => Ausgeblendet = Ersteller?.EMailAdresse?.BeiEmpfangAusblenden ?? false;

        /// <summary>
        /// updateRichtung
        /// </summary>
        private void updateRichtung()
        {
            // Direction is set first because both color methods read Richtung.
            Richtung = getRichtung();
            updateForeColor();
            updateBackColor();
        }

        private void updateBackColor()
        {
            // ?? binds tighter than ?:, so the first test is (Ausgeblendet ?? false). Hidden wins
            // over any direction, while Ausgang matches no branch and leaves both colors null.
            BackColor =
                Ausgeblendet ?? false ? "DarkGray" :
                object.Equals("Intern", Richtung) ? "LightBlue" :
                object.Equals("Eingang", Richtung) ? "Gold" : null;
        }

        private void updateForeColor()
        {
            ForeColor =
                Ausgeblendet ?? false ? "White" :
                object.Equals("Intern", Richtung) ? "Black" :
                object.Equals("Eingang", Richtung) ? "Black" : null;
        }

        #endregion update data

        /// <summary>
        /// Strips reply, forward and meeting-response prefixes case-insensitively and recursively,
        /// trimming each time, so any stack of them goes; each Substring length equals its prefix
        /// length. Example: 'Re: AW: Hallo' becomes 'AW: Hallo' and then 'Hallo'. Blank input, or a
        /// subject made only of prefixes such as 'Re:', gives null.
        /// </summary>
        private static string getBetreffOhnePräfix(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            s = s.Trim();
            if (s.StartsWith("re:", StringComparison.OrdinalIgnoreCase))
            {
                return getBetreffOhnePräfix(s.Substring(3));
            }
            if (s.StartsWith("fwd:", StringComparison.OrdinalIgnoreCase))
            {
                return getBetreffOhnePräfix(s.Substring(4));
            }
            if (s.StartsWith("fw:", StringComparison.OrdinalIgnoreCase))
            {
                return getBetreffOhnePräfix(s.Substring(3));
            }
            if (s.StartsWith("aw:", StringComparison.OrdinalIgnoreCase))
            {
                return getBetreffOhnePräfix(s.Substring(3));
            }
            if (s.StartsWith("wg:", StringComparison.OrdinalIgnoreCase))
            {
                return getBetreffOhnePräfix(s.Substring(3));
            }

            if (s.StartsWith("Abgelehnt:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(10));
            }
            if (s.StartsWith("Abgesagt:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(9));
            }
            if (s.StartsWith("Accepted:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(9));
            }
            if (s.StartsWith("Akzeptiert:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(11));
            }
            if (s.StartsWith("Alle abgelehnt:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(15));
            }
            if (s.StartsWith("Angenommen:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(11));
            }
            if (s.StartsWith("Declined:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(9));
            }
            if (s.StartsWith("Meeting Forward Notification:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(29));
            }
            if (s.StartsWith("Mit Vorbehalt:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(14));
            }
            if (s.StartsWith("New Time Proposed:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(18));
            }
            if (s.StartsWith("Tentative:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(10));
            }
            if (s.StartsWith("Zugesagt:", StringComparison.OrdinalIgnoreCase)) // Outlook-Antwort auf Meeting
            {
                return getBetreffOhnePräfix(s.Substring(9));
            }
            return s.Trim();
        }

        /// <summary>
        /// For subjects that start with one of the ticket phrases, returns the trimmed text after
        /// the first ': ', so 'Ticket 5: Drucker' becomes 'Drucker'. Without ': ', or without a
        /// matching phrase, the trimmed subject is returned; blank input gives null.
        /// </summary>
        private static string getBetreffOhneTicketQualifier(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            s = s.Trim();
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }

            if (
                s.StartsWith("Ticket", StringComparison.OrdinalIgnoreCase) ||
                s.StartsWith("Nachfrage zum ", StringComparison.OrdinalIgnoreCase) ||
                s.StartsWith("Änderung des Ticket", StringComparison.OrdinalIgnoreCase) ||
                s.StartsWith("Erinnerungszeit des freigegebenen Tickets erreicht", StringComparison.OrdinalIgnoreCase))
            {
                int p = s.IndexOf(": ", StringComparison.OrdinalIgnoreCase);
                if (p >= 0 || s.Length < p + 2)
                {
                    return s.Substring(p + 2).Trim();
                }
            }
            return s;
        }

        /// <summary>
        /// Removes leading bracketed tags one after another: '[Ext] [Info] Hallo' becomes '[Info]
        /// Hallo' and then 'Hallo'. A '[' without ']' leaves the subject as it is, and a subject
        /// made only of a tag ends as null.
        /// </summary>
        private static string getBetreffOhneQualifier(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            s = s.Trim();
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }

            if (s.StartsWith("[", StringComparison.OrdinalIgnoreCase))
            {
                int p = s.IndexOf("]", StringComparison.OrdinalIgnoreCase);
                if (p >= 0 || s.Length < p + 1)
                {
                    return getBetreffOhneQualifier(s.Substring(p + 1));
                }
            }
            return s;
        }

        /// <summary>
        /// The three strippers are applied until a pass changes nothing, because each can expose a
        /// prefix for another. Example: 'AW: [Ext] Ticket 5: RE: Hallo' becomes 'Ticket 5: RE:
        /// Hallo', then 'RE: Hallo', then 'Hallo', and a fourth pass confirms it. A subject that
        /// strips to nothing ends as null.
        /// </summary>
        private static string getUrsprünglicherBetreff(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return null;
            }
            string result = s;
            bool hasChange;
            do
            {
                string r = getBetreffOhneQualifier(getBetreffOhneTicketQualifier(getBetreffOhnePräfix(result)));
                hasChange = !object.Equals(r, result);
                result = r;
            } while (hasChange);
            return result;
        }

        /// <summary>
        /// Cuts the subject from the first configured prefix up to the first suffix after it and
        /// removes the prefix text. Example with prefix 'T-' and suffix ']': 'AW: [T-42] x' gives
        /// 'T-42', then '42', and the result '#42'. With no prefix, or no suffix after it, the
        /// result is null; missing configuration throws, but only for non-blank subjects.
        /// </summary>
        private static string getTicketnummer(string betreff)
        {
            if (string.IsNullOrWhiteSpace(betreff))
            {
                return null;
            }

            string präfix = KonfigurationShare.Singleton.TicketnummerPräfix;
            string suffix = KonfigurationShare.Singleton.TicketnummerSuffix;
            if (string.IsNullOrEmpty(präfix))
            {
                throw new Exception($"{nameof(KonfigurationShare.TicketnummerPräfix)} ist nicht konfiguriert.");
            }
            if (string.IsNullOrEmpty(suffix))
            {
                throw new Exception($"{nameof(KonfigurationShare.TicketnummerSuffix)} ist nicht konfiguriert.");
            }

            // [Ticket -1007.3305 : aaaa bbbb cccc]
            int start = betreff.IndexOf(präfix, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
            {
                return null;
            }
            // [Ticket -1007.3305 : aaaa bbbb cccc]
            int ende = betreff.IndexOf(suffix, start, StringComparison.OrdinalIgnoreCase);
            if (ende < 0)
            {
                return null;
            }
            // [Ticket -1007.3305 : aaaa bbbb cccc]
            string ticketnummer = betreff.Substring(start, ende - start).Replace(präfix, "");
            return "#" + ticketnummer;
        }

        /// <summary>
        /// Incoming when the sender's organisation differs from the own one. Otherwise it is
        /// outgoing when any partner or observer belongs to another organisation, and internal if
        /// none does. A person without an organisation counts as external unless EigeneOrganisation
        /// is null too.
        /// </summary>
        private string getRichtung() =>
            istVonExtern()
                ? "Eingang"
                : istAuchAnExtern() ? "Ausgang" : "Intern";

        private bool istVonExtern() => !object.Equals(Ersteller?.Ansprechperson?.Organisation, EigeneOrganisation);

        private bool istAuchAnExtern() =>
            Kommunikationspartner.Any(x => !object.Equals(x.Ansprechperson?.Organisation, EigeneOrganisation)) ||
            Beobachter.Any(x => !object.Equals(x.Ansprechperson?.Organisation, EigeneOrganisation));


    }
}
