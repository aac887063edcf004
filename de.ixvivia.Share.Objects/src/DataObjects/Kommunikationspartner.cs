/*
 * Data record for one party in a communication. It references the conversation partner, observer,
 * creator, organisation, contact person and e-mail address by Guid, and keeps a list of possible
 * contact persons.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kommunikationspartner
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
        /// Gesprächspartner, Beobachter and Ersteller are each a single nullable Guid, so any
        /// combination of them may be set or left null on the same record.
        /// </summary>
        [JsonPropertyName("gesprächspartner")]
        public Guid? Gesprächspartner { get; set; }

        [JsonPropertyName("beobachter")]
        public Guid? Beobachter { get; set; }

        [JsonPropertyName("ersteller")]
        public Guid? Ersteller { get; set; }

        [JsonPropertyName("organisation")]
        public Guid? Organisation { get; set; }

        /// <summary>
        /// MöglicheAnsprechpersonen and Ansprechperson are independent; nothing here requires the
        /// chosen Ansprechperson to appear in the list.
        /// </summary>
        [JsonPropertyName("möglicheAnsprechpersonen")] [Name("Mögliche Ansprechpersonen")]
        public IList<Guid> MöglicheAnsprechpersonen { get; set; }

        [JsonPropertyName("ansprechperson")]
        public Guid? Ansprechperson { get; set; }

        [JsonPropertyName("eMailAdresse")] [Name("E-Mail-Adresse")]
        public Guid? EMailAdresse { get; set; }
    }

}
