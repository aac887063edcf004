/*
 * Assist configuration row for CSV mapping. It holds Guid links to the mailboxes for incoming
 * tickets and for sending, CSS text for unformatted mails, a redirect address, and lists of filter
 * and template Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class KonfigurationAssist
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

        [Name("E-Mail-Postfach für Ticketeingang")]
        public System.Guid? EMailPostfachFürTicketeingang { get; set; }

        [Name("E-Mail-Postfach für Versand")]
        public System.Guid? EMailPostfachFürVersand { get; set; }

        [Name("CSS für unformatierte E-Mails")]
        public string CSSFürUnformatierteEMails { get; set; }

        /// <summary>
        /// A list of Guids in one property. The FilterkriteriumFürEMails rows also point back here
        /// through their own Guid, and nothing in these classes keeps the two sides in agreement.
        /// </summary>
        [Name("Filterkriterium für E-Mails")]
        public System.Collections.Generic.IList<System.Guid> FilterkriteriumFürEMails { get; set; }

        [Name("Alle E-Mail-Versendungen umleiten nach")]
        public string AlleEMailVersendungenUmleitenNach { get; set; }

        public System.Collections.Generic.IList<System.Guid> Templateinhalt { get; set; }

    }
}
