/*
 * Mailbox row for CSV mapping, holding server, port, login and SSL settings for incoming mail and
 * separate SMTP port and SSL settings. Unlike most row types here, its shared columns use English
 * header texts.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class EMailPostfach
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        /// <summary>
        /// The headers "created on", "updated on" and "sort key" must match the CSV file, so a file
        /// with the German headers used by the other row types would not match these properties.
        /// </summary>
        [Name("created on")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        public int? SortKey { get; set; }

        public string Anzeige { get; set; }

        public string Bezeichnung { get; set; }

        public string Servername { get; set; }

        public int? Portnummer { get; set; }

        public string Benutzername { get; set; }

        public string Passwort { get; set; }

        [Name("SSL-Verschlüsselung")]
        public bool? SslVerschlüsselung { get; set; }

        [Name("SMTP-Portnummer")]
        public int? SmtpPortnummer { get; set; }

        [Name("SMTP-SSL-Verschlüsselung")]
        public bool? SmtpSslVerschlüsselung { get; set; }

        [Name("Höchste bereits abgefragte ID Assist")]
        public int? HöchsteBereitsAbgefragteIdAssist { get; set; }

        public bool? Aktiv { get; set; }

    }
}
