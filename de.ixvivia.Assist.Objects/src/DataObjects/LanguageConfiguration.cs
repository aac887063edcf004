/*
 * Language configuration row for CSV mapping. The shared columns use English headers, while the
 * language columns use German headers and each hold Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class LanguageConfiguration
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

        /// <summary>
        /// Languages, AllowedLanguages and ActiveLanguages are three independent Guid lists.
        /// Nothing here enforces that the active languages lie within the allowed ones, or that
        /// BaseLanguage appears in any list.
        /// </summary>
        [Name("Sprachen")]
        public System.Collections.Generic.IList<System.Guid> Languages { get; set; }

        [Name("Mögliche Sprachen")]
        public System.Collections.Generic.IList<System.Guid> AllowedLanguages { get; set; }

        [Name("Basissprache")]
        public System.Guid? BaseLanguage { get; set; }

        [Name("Aktive Sprachen")]
        public System.Collections.Generic.IList<System.Guid> ActiveLanguages { get; set; }

    }
}
