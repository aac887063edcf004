/*
 * Language record with a name, an ISO code and a separate ISO code suffix, carried through
 * System.Text.Json and CsvHelper under names fixed by attributes.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Language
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

        [JsonPropertyName("isoCode")] [Name("ISO-Code")] 
        public string IsoCode { get; set; }

        /// <summary>
        /// IsoCode and IsoCodeSuffix are stored apart, and this class does not join them into one
        /// tag or choose a separator.
        /// </summary>
        [JsonPropertyName("isoCodeSuffix")] [Name("ISO-Code-Suffix")] 
        public string IsoCodeSuffix { get; set; }
    }

}
