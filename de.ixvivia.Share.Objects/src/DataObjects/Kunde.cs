/*
 * Customer record combining a display string, an organisation Guid, name, street with house
 * number, city, a debtor string and an address Guid, serialized to JSON and CSV through
 * attributes.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kunde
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

        /// <summary>
        /// Anzeige is stored, not computed from Name or the address fields, so it can differ from
        /// them.
        /// </summary>
        [JsonPropertyName("anzeige")]
        public string Anzeige { get; set; }

        [JsonPropertyName("organisation")]
        public Guid? Organisation { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// The flat address strings and the Anschrift Guid are separate, and setting one does not
        /// update the other.
        /// </summary>
        [JsonPropertyName("straßeUndHausnummer")] [Name("Straße und Hausnummer")]
        public string StraßeUndHausnummer { get; set; }

        [JsonPropertyName("ort")]
        public string Ort { get; set; }

        [JsonPropertyName("debitor")]
        public string Debitor { get; set; }

        [JsonPropertyName("anschrift")]
        public Guid? Anschrift { get; set; }
    }

}
