/*
 * Customer row for CSV mapping. Name, Debitor and Anzeige have no Name attribute, so their headers
 * must equal those property names, while the shared columns use German headers.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Kunde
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

        public string Debitor { get; set; }

        public string Anzeige { get; set; }

    }
}
