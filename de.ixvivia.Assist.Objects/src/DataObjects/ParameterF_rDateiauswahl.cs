/*
 * Parameter row for choosing a file. It holds only the shared identity, timestamp and sort-key
 * columns and the file path string read from the "Pfad zur Datei" header.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürDateiauswahl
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

        [Name("Pfad zur Datei")]
        public string PfadZurDatei { get; set; }

    }
}
