/*
 * Holds one user entry point record as plain settable properties, each tied by attributes to a CSV
 * header for CsvHelper and to a JSON key for System.Text.Json, so one object can be read from or
 * written to either format. Every property is nullable, so a JSON key that is absent leaves null
 * rather than a default such as 0 or false. The CSV headers are lower-case words with spaces while
 * the JSON keys are camelCase, so when a property is added or renamed both attributes have to be
 * updated together.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class UserEntryPoint {

        /// <summary>
        /// Id is an int and Loid a Guid. Both are kept as separate columns and keys, so neither
        /// replaces the other when a record is mapped.
        /// </summary>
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

        [Name("entity")]
        [JsonPropertyName("entity")]
        public Guid? Entity { get; set; }

        /// <summary>
        /// A list of Guids rather than a single one. A null list and an empty list are different
        /// states that callers may need to tell apart.
        /// </summary>
        [Name("entity form views")]
        [JsonPropertyName("entityFormViews")]
        public IList<Guid>? EntityFormViews { get; set; }

        [Name("form view")]
        [JsonPropertyName("formView")]
        public Guid? FormView { get; set; }

        [Name("name")]
        [JsonPropertyName("name")]
        public string? Name { get; set; }

        /// <summary>
        /// Both the CSV header and the JSON key are "name_de", which breaks the camelCase pattern
        /// of the other JSON keys. Tools that produce this JSON must use the underscore spelling.
        /// </summary>
        [Name("name_de")]
        [JsonPropertyName("name_de")]
        public string? Name_de { get; set; }

        [Name("do not use name in title")]
        [JsonPropertyName("doNotUseNameInTitle")]
        public bool? DoNotUseNameInTitle { get; set; }

        [Name("comment")]
        [JsonPropertyName("comment")]
        public string? Comment { get; set; }

        [Name("image name")]
        [JsonPropertyName("imageName")]
        public string? ImageName { get; set; }

        [Name("image index")]
        [JsonPropertyName("imageIndex")]
        public int? ImageIndex { get; set; }

        [Name("image")]
        [JsonPropertyName("image")]
        public string? Image { get; set; }
        /// <summary>
        /// Has no Name or JsonPropertyName attribute. CsvHelper therefore matches a header spelled
        /// "Image_FileName", and System.Text.Json uses the property name as changed by any naming
        /// policy in its options.
        /// </summary>
        public string? Image_FileName { get; set; }

        [Name("model data")]
        [JsonPropertyName("modelData")]
        public bool? ModelData { get; set; }

        [Name("hidden")]
        [JsonPropertyName("hidden")]
        public bool? Hidden { get; set; }

        [Name("granting privileges")]
        [JsonPropertyName("grantingPrivileges")]
        public IList<Guid>? GrantingPrivileges { get; set; }

        [Name("integer attributes")]
        [JsonPropertyName("integerAttributes")]
        public IList<Guid>? IntegerAttributes { get; set; }

        [Name("quantity attribute")]
        [JsonPropertyName("quantityAttribute")]
        public Guid? QuantityAttribute { get; set; }

        /// <summary>
        /// A nullable bool, so null (absent) is kept apart from an explicit false.
        /// </summary>
        [Name("quantity calculation ongoing")]
        [JsonPropertyName("quantityCalculationOngoing")]
        public bool? QuantityCalculationOngoing { get; set; }

        [Name("quantity")]
        [JsonPropertyName("quantity")]
        public int? Quantity { get; set; }

        [Name("auto start")]
        [JsonPropertyName("autoStart")]
        public bool? AutoStart { get; set; }
    }
}
