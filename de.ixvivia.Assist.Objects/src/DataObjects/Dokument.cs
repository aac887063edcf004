/*
 * Document row for CSV mapping. The common ID, LOID, timestamp and sort-key columns carry German
 * header names through Name attributes; the other properties use their own property names as
 * headers.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Dokument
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

        public string Bezeichnung { get; set; }

        public string Datei { get; set; }

        public System.Guid? Ticketabrechnung { get; set; }

    }
}
