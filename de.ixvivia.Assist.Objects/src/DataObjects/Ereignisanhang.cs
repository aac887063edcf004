/*
 * Attachment row for CSV mapping, with Bezeichnung and Datei strings and a Guid link to its
 * Ereignis.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Ereignisanhang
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

        public System.Guid? Ereignis { get; set; }

        public string Bezeichnung { get; set; }

        public string Datei { get; set; }

        /// <summary>
        /// Three separate nullable Guid columns link the attachment to parameter rows for an event,
        /// for ticket creation or for e-mail sending. The class does not require exactly one of
        /// them to be set.
        /// </summary>
        [Name("Parameter Ereignis")]
        public System.Guid? ParameterEreignis { get; set; }

        [Name("Parameter Ticket anlegen")]
        public System.Guid? ParameterTicketAnlegen { get; set; }

        [Name("Parameter für E-Mail Versand")]
        public System.Guid? ParameterFürEMailVersand { get; set; }

    }
}
