/*
 * Data record for one communication entry: a timestamp, a channel Guid, several subject variants,
 * the content as both Inhalt and Textinhalt, and Guid lists for partners, observers and
 * attachments. Each reference is held as a bare Guid or a list of Guids, so serialized output
 * carries identifiers, not nested records. Display strings sit beside several of these references
 * as separate properties.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class Kommunikation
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

        [JsonPropertyName("zeitpunkt")]
        public DateTime? Zeitpunkt { get; set; }

        [JsonPropertyName("kanal")]
        public Guid? Kanal { get; set; }

        [JsonPropertyName("betreff")]
        public string Betreff { get; set; }

        /// <summary>
        /// Betreff, BetreffOhnePräfix, UrsprünglicherBetreff and TicketnummerAusBetreff are
        /// independent strings. Nothing in this class derives one from another or keeps them
        /// consistent.
        /// </summary>
        [JsonPropertyName("betreffOhnePräfix")] [Name("Betreff ohne Präfix")]
        public string BetreffOhnePräfix { get; set; }

        [JsonPropertyName("ursprünglicherBetreff")] [Name("Ursprünglicher Betreff")]
        public string UrsprünglicherBetreff { get; set; }

        [JsonPropertyName("ticketnummerAusBetreff")] [Name("Ticketnummer aus Betreff")]
        public string TicketnummerAusBetreff { get; set; }

        [JsonPropertyName("ersteller")]
        public Guid? Ersteller { get; set; }

        /// <summary>
        /// The list properties have no initializer, so a missing JSON key leaves them null rather
        /// than empty, and readers must check for null before iterating.
        /// </summary>
        [JsonPropertyName("kommunikationspartner")]
        public IList<Guid> Kommunikationspartner { get; set; }

        [JsonPropertyName("beobachter")]
        public IList<Guid> Beobachter { get; set; }

        [JsonPropertyName("inhalt")]
        public string Inhalt { get; set; }

        [JsonPropertyName("anhänge")]
        public IList<Guid> Anhänge { get; set; }

        [JsonPropertyName("eMailPostfach")] [Name("E-Mail-Postfach")]
        public Guid? EMailPostfach { get; set; }

        [JsonPropertyName("messageId")] [Name("Message-ID")] 
        public string MessageId { get; set; }

        [JsonPropertyName("nachrichtenId")] [Name("Nachrichten-ID")]
        public int? NachrichtenId { get; set; }

        [JsonPropertyName("textinhalt")]
        public string Textinhalt { get; set; }

        /// <summary>
        /// These display strings are separate from the Ersteller, Kommunikationspartner and
        /// Beobachter fields beside them, and this class does nothing to keep them in step when
        /// those change.
        /// </summary>
        [JsonPropertyName("erstellerAnzeige")] [Name("Ersteller Anzeige")]
        public string ErstellerAnzeige { get; set; }

        [JsonPropertyName("kommunikationspartnerAnzeige")] [Name("Kommunikationspartner Anzeige")]
        public string KommunikationspartnerAnzeige { get; set; }

        [JsonPropertyName("beobachterAnzeige")] [Name("Beobachter Anzeige")]
        public string BeobachterAnzeige { get; set; }

        /// <summary>
        /// The colors are plain strings with no format check here.
        /// </summary>
        [JsonPropertyName("backColor")]
        public string BackColor { get; set; }

        [JsonPropertyName("foreColor")]
        public string ForeColor { get; set; }

        [JsonPropertyName("ausgeblendet")]
        public bool? Ausgeblendet { get; set; }

        /// <summary>
        /// Richtung is an unrestricted string; this class enforces no set of allowed values.
        /// </summary>
        [JsonPropertyName("richtung")]
        public string Richtung { get; set; }

        [JsonPropertyName("selektierterKommunikationspartner")] [Name("Selektierter Kommunikationspartner")]
        public Guid? SelektierterKommunikationspartner { get; set; }

        [JsonPropertyName("selektierterKommunikationsanhang")] [Name("Selektierter Kommunikationsanhang")]
        public Guid? SelektierterKommunikationsanhang { get; set; }
    }

}
