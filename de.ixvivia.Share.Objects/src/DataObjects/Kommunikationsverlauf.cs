/*
 * Data record for a communication history. It holds an owner Guid, a subject, the list of
 * communication Guids, four display filter flags, a display string and the currently selected
 * communication.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kommunikationsverlauf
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
        /// The property is named Owner in code and in JSON, but "Besitzer" as the CSV header.
        /// </summary>
        [JsonPropertyName("owner")] [Name("Besitzer")]
        public Guid? Owner { get; set; }

        [JsonPropertyName("betreff")]
        public string Betreff { get; set; }

        [JsonPropertyName("kommunikationen")]
        public IList<Guid> Kommunikationen { get; set; }

        /// <summary>
        /// The four filter flags are nullable bools, so null, true and false are three distinct
        /// states, and code reading them decides what null means.
        /// </summary>
        [JsonPropertyName("eingängeAnzeigen")] [Name("Eingänge anzeigen")]
        public bool? EingängeAnzeigen { get; set; }

        [JsonPropertyName("ausgängeAnzeigen")] [Name("Ausgänge anzeigen")]
        public bool? AusgängeAnzeigen { get; set; }

        [JsonPropertyName("interneAnzeigen")] [Name("Interne anzeigen")]
        public bool? InterneAnzeigen { get; set; }

        [JsonPropertyName("auchAusgeblendeteAnzeigen")] [Name("Auch ausgeblendete anzeigen")]
        public bool? AuchAusgeblendeteAnzeigen { get; set; }

        [JsonPropertyName("anzeige")]
        public string Anzeige { get; set; }

        /// <summary>
        /// SelektierteKommunikation is not checked against Kommunikationen, so it may name a Guid
        /// that is absent from that list.
        /// </summary>
        [JsonPropertyName("selektierteKommunikation")] [Name("Selektierte Kommunikation")]
        public Guid? SelektierteKommunikation { get; set; }
    }

}
