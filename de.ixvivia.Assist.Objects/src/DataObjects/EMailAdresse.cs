/*
 * E-mail address row for CSV mapping. Only the shared identity and timestamp columns carry German
 * header names, so Ansprechperson, Adresse and Anzeige are matched by property name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class EMailAdresse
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

        public System.Guid? Ansprechperson { get; set; }

        public string Adresse { get; set; }

        public string Anzeige { get; set; }

    }
}
