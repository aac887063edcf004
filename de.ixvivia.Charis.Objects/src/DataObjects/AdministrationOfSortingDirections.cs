/*
 * Holds one administration record for sorting directions as plain data. CsvHelper and
 * System.Text.Json map each property through its attributes, and every scalar is nullable, so an
 * absent value stays null instead of a default.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfSortingDirections
    {
        [CsvHelper.Configuration.Attributes.Name("ID")]
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public int? Id { get; set; }
        [CsvHelper.Configuration.Attributes.Name("LOID")]
        [System.Text.Json.Serialization.JsonPropertyName("loid")]
        public Guid? Loid { get; set; }
        [CsvHelper.Configuration.Attributes.Name("created on")]
        [System.Text.Json.Serialization.JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("updated on")]
        [System.Text.Json.Serialization.JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("sort key")]
        [System.Text.Json.Serialization.JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }
        /// <summary>
        /// The CSV header "Besitzer" and the JSON name "owner" are separate, so changing one leaves
        /// the other format unchanged.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This holds Guid references only. It is null until assigned or read from input.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("sorting directions")]
        [System.Text.Json.Serialization.JsonPropertyName("sortingDirections")]
        public IList<Guid> SortingDirections { get; set; }
        /// <summary>
        /// This is not constrained to SortingDirections by any code in this class.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected sorting direction")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedSortingDirection")]
        public Guid? SelectedSortingDirection { get; set; }
    }
}
