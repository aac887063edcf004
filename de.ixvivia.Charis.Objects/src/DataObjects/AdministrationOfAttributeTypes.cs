/*
 * Holds one administration record for attribute types as plain data that CsvHelper and
 * System.Text.Json fill through the name attributes. Nullable scalars let an absent column or JSON
 * property stay null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfAttributeTypes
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
        /// Unlike several sibling classes, the CSV header here is "owner" rather than "Besitzer".
        /// CSV files for this type must therefore use that header text.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("owner")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This holds Guid values only. It has no default instance, so callers must handle null
        /// before iterating.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("attribute types")]
        [System.Text.Json.Serialization.JsonPropertyName("attributeTypes")]
        public IList<Guid> AttributeTypes { get; set; }
        /// <summary>
        /// This may be null, or a Guid that is absent from AttributeTypes. This class enforces no
        /// link between the two.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected attribute type")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedAttributeType")]
        public Guid? SelectedAttributeType { get; set; }
    }
}
