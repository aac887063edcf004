/*
 * Country record holding a name and an abbreviation labelled ISO-2, plus the shared identity and
 * audit fields.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Land
    {
        [JsonPropertyName("id")] [Name("ID")] 
        public int? Id { get; set; }

        [JsonPropertyName("loid")] [Name("LOID")] 
        public Guid? Loid { get; set; }

        [JsonPropertyName("createdOn")] [Name("created on")] 
        public DateTime? CreatedOn { get; set; }

        [JsonPropertyName("updatedOn")] [Name("updated on")] 
        public DateTime? UpdatedOn { get; set; }

        [JsonPropertyName("sortKey")] [Name("sort key")] 
        public int? SortKey { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// The abbreviation is a free string with no length or case check here, so values other
        /// than two letters pass through.
        /// </summary>
        [JsonPropertyName("abkürzungIso2")] [Name("Abkürzung ISO-2")]
        public string AbkürzungIso2 { get; set; }
    }

}
