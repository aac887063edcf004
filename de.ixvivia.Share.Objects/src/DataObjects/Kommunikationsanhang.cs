/*
 * Data record for one attachment. It links to a communication by Guid and holds a label, the
 * document as a string and a separate file name.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kommunikationsanhang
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

        [JsonPropertyName("kommunikation")]
        public Guid? Kommunikation { get; set; }

        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }

        [JsonPropertyName("dokument")]
        public string Dokument { get; set; }

        /// <summary>
        /// Dokument_FileName has no JsonPropertyName, so its JSON key follows the property name as
        /// shaped by any naming policy in the serializer options. Its CSV header is the bare
        /// property name.
        /// </summary>
        public string Dokument_FileName { get; set; }
    }

}
