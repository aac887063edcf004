/*
 * Holds an HTML template tied to an entity Guid, with the template text and a separate file name.
 * All are mapped for CSV and JSON exchange.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class DocumentTemplate
    {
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

        [Name("name")]
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [Name("HTML template")]
        [JsonPropertyName("htmlTemplate")]
        public string HtmlTemplate { get; set; }

        /// <summary>
        /// Lacks both Name and JsonPropertyName attributes, so the serializers use their default
        /// handling of the property name. Unlike HtmlTemplate, it is declared nullable.
        /// </summary>
        public string? HtmlTemplate_FileName { get; set; }
    }
}
