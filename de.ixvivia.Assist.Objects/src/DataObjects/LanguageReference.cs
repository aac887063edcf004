/*
 * Row joining one LanguageConfiguration Guid to one Language Guid, read from the German headers
 * "Konfiguration Sprachen" and "Sprache". The shared columns use English headers.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class LanguageReference
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        [Name("created on")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        public int? SortKey { get; set; }

        [Name("Konfiguration Sprachen")]
        public System.Guid? LanguageConfiguration { get; set; }

        [Name("Sprache")]
        public System.Guid? Language { get; set; }

    }
}
