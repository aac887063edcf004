/*
 * Holds one widget type record, with each property mapped to a CSV header through CsvHelper and to
 * a JSON key through System.Text.Json. Besides the shared bookkeeping fields, it links to an
 * attribute type by Guid and carries names, cardinality bounds and two layout hints.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class WidgetType {

        [Name("ID")]
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Guid? Loid { get; set; }

        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        [Name("attribute type")]
        [JsonPropertyName("attributeType")]
        public Guid? AttributeType { get; set; }

        [Name("name")]
        [JsonPropertyName("name")]
        public string? Name { get; set; }

        [Name("technical name")]
        [JsonPropertyName("technicalName")]
        public string? TechnicalName { get; set; }

        /// <summary>
        /// Both cardinalities are plain nullable ints. The class imposes no range or ordering
        /// between them, so null just means the value was absent.
        /// </summary>
        [Name("minimum cardinality")]
        [JsonPropertyName("minimumCardinality")]
        public int? MinimumCardinality { get; set; }

        [Name("maximum cardinality")]
        [JsonPropertyName("maximumCardinality")]
        public int? MaximumCardinality { get; set; }

        /// <summary>
        /// The width and height hints are independent nullable bools, so null stays apart from an
        /// explicit false.
        /// </summary>
        [Name("suggest use additional width")]
        [JsonPropertyName("suggestUseAdditionalWidth")]
        public bool? SuggestUseAdditionalWidth { get; set; }

        [Name("suggest use additional height")]
        [JsonPropertyName("suggestUseAdditionalHeight")]
        public bool? SuggestUseAdditionalHeight { get; set; }

        /// <summary>
        /// Its CSV header is "fullname" with no space, unlike "technical name". Input files must
        /// use this exact spelling for the column to bind.
        /// </summary>
        [Name("fullname")]
        [JsonPropertyName("fullname")]
        public string? Fullname { get; set; }
    }
}
