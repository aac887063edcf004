/*
 * Parameter row for sending an e-mail. It holds recipient, sender, CC, subject and body as
 * strings, an effort value, the target Ticket Guid, and Guid lists for contact choices, templates
 * and attachments.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürEMailVersand
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        /// <summary>
        /// An, Von, Cc, Betreff and Inhalt carry no Name attribute, so their CSV headers are the
        /// property names themselves.
        /// </summary>
        public string An { get; set; }

        public string Von { get; set; }

        public string Cc { get; set; }

        public string Betreff { get; set; }

        public string Inhalt { get; set; }

        [Name("Ansprechperson Auswahl")]
        public System.Collections.Generic.IList<System.Guid> AnsprechpersonAuswahl { get; set; }

        public int? Aufwand { get; set; }

        public System.Collections.Generic.IList<System.Guid> Templateinhalte { get; set; }

        public System.Guid? Ticket { get; set; }

        public System.Collections.Generic.IList<System.Guid> Anhänge { get; set; }

        [Name("E-Mail Verlauf anhängen")]
        public bool? EMailVerlaufAnhängen { get; set; }

    }
}
