/*
 * Holds one administration record for horizontal alignments as plain data. CsvHelper and
 * System.Text.Json map each property by the names in its attributes. All scalars are nullable, so
 * absent values remain null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfHorizontalAlignments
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
        /// The CSV header "Besitzer" and JSON name "owner" are separate. Changing either attribute
        /// affects only its own format.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This list of Guids has no initializer, so it is null until assigned or read from input.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("horizontal alignments")]
        [System.Text.Json.Serialization.JsonPropertyName("horizontalAlignments")]
        public IList<Guid> HorizontalAlignments { get; set; }
        /// <summary>
        /// This is stored separately. No code here checks that it is contained in
        /// HorizontalAlignments.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected horizontal alignment")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedHorizontalAlignment")]
        public Guid? SelectedHorizontalAlignment { get; set; }
    }
}
