/*
 * Holds one stored file as a CSV and JSON record, with no logic of its own. CsvHelper Name
 * attributes give the header text and JsonPropertyName gives the camelCase keys.
 */
using System;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class File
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

        [Name("name")]
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [Name("extension")]
        [JsonPropertyName("extension")]
        public string Extension { get; set; }

        /// <summary>
        /// Size is a string, so it is copied exactly as given, with no numeric parsing or unit
        /// conversion.
        /// </summary>
        [Name("size")]
        [JsonPropertyName("size")]
        public string Size { get; set; }

        [Name("fullname")]
        [JsonPropertyName("fullname")]
        public string Fullname { get; set; }

        /// <summary>
        /// System.Text.Json writes a byte array as one Base64 string, so the JSON text is about
        /// four thirds of the content size; for example, 3 bytes become 4 characters.
        /// </summary>
        [Name("content")]
        [JsonPropertyName("content")]
        public byte[] Content { get; set; }
    }
}
