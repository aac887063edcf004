/*
 * E-mail filter criterion row for CSV mapping: a Titel string plus a Guid link to a configuration
 * row. KonfigurationAssist also keeps its own list of filter Guids, and the two are separate
 * values.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class FilterkriteriumFürEMails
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

        public string Titel { get; set; }

        [Name("Konfiguration Assist")]
        public System.Guid? KonfigurationAssist { get; set; }

    }
}
