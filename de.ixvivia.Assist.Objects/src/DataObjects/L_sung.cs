/*
 * Solution row for CSV mapping, linking by Guid to a Kunde and an Organisation and holding a list
 * of Ticket Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Lösung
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

        public string Name { get; set; }

        public System.Guid? Kunde { get; set; }

        public System.Guid? Organisation { get; set; }

        public System.Collections.Generic.IList<System.Guid> Ticket { get; set; }

        /// <summary>
        /// Kept as its own nullable count; the class does not compute it from the Ticket list.
        /// </summary>
        [Name("Aktive Tickets")]
        public int? AktiveTickets { get; set; }

    }
}
