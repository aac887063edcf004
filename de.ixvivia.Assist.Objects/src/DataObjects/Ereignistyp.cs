/*
 * Event type row for CSV mapping, with Icon and Bezeichnung strings matched by property name and a
 * nullable flag read from the "Ist Systemereignis" column.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Ereignistyp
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

        public string Icon { get; set; }

        public string Bezeichnung { get; set; }

        [Name("Ist Systemereignis")]
        public bool? IstSystemereignis { get; set; }

    }
}
