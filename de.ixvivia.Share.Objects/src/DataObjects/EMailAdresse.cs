/*
 * Data record for one e-mail address, carried through System.Text.Json and CsvHelper. Each
 * property is nullable, so an absent JSON key leaves null rather than zero, false or an empty
 * Guid.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class EMailAdresse
    {
        [JsonPropertyName("id")] [Name("ID")] 
        public int? Id { get; set; }

        [JsonPropertyName("loid")] [Name("LOID")] 
        public Guid? Loid { get; set; }

        /// <summary>
        /// The CSV headers for the audit columns here are German ("Erstellt am",
        /// "Sortierschlüssel"), unlike the "created on" style the other records use, so their CSV
        /// files do not share these header names.
        /// </summary>
        [JsonPropertyName("createdOn")] [Name("Erstellt am")] 
        public DateTime? CreatedOn { get; set; }

        [JsonPropertyName("updatedOn")] [Name("Aktualisiert am")] 
        public DateTime? UpdatedOn { get; set; }

        [JsonPropertyName("sortKey")] [Name("Sortierschlüssel")] 
        public int? SortKey { get; set; }

        /// <summary>
        /// Properties without a Name attribute, such as Ansprechperson, use the property name
        /// itself as the CSV header under CsvHelper's default mapping.
        /// </summary>
        [JsonPropertyName("ansprechperson")]
        public Guid? Ansprechperson { get; set; }

        [JsonPropertyName("adresse")]
        public string Adresse { get; set; }

        [JsonPropertyName("kategorie")]
        public Guid? Kategorie { get; set; }

        [JsonPropertyName("beiEmpfangAusblenden")] [Name("Bei Empfang ausblenden")]
        public bool? BeiEmpfangAusblenden { get; set; }

        [JsonPropertyName("bemerkung")]
        public string Bemerkung { get; set; }
    }

}
