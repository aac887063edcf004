/*
 * Language row for CSV mapping, with a Name and an ISO code plus suffix. Like EMailPostfach, its
 * shared columns use the English headers "created on", "updated on" and "sort key".
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Language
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

        public string Name { get; set; }

        [Name("ISO-Code")]
        public string IsoCode { get; set; }

        [Name("ISO-Code-Suffix")]
        public string IsoCodeSuffix { get; set; }

    }
}
