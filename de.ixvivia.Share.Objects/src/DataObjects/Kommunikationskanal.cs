/*
 * Holds the shared identity and audit fields plus one Bezeichnung string naming a channel, with
 * JSON keys and CSV headers fixed by attributes.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kommunikationskanal
    {
        /// <summary>
        /// Id is a nullable int kept alongside the Guid Loid, and a record read without either key
        /// keeps both null.
        /// </summary>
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

        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }
    }

}
