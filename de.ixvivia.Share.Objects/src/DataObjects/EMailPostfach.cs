/*
 * Data record for a mail account's connection settings (server, port, user name, password, SSL
 * flag), plus a stored highest fetched ID and an active flag. Attributes fix the JSON keys and CSV
 * headers.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class EMailPostfach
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

        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }

        [JsonPropertyName("servername")]
        public string Servername { get; set; }

        /// <summary>
        /// Portnummer is a nullable int with no range check here, so null, zero or values above
        /// 65535 pass through serialization unchanged.
        /// </summary>
        [JsonPropertyName("portnummer")]
        public int? Portnummer { get; set; }

        [JsonPropertyName("benutzername")]
        public string Benutzername { get; set; }

        [JsonPropertyName("passwort")]
        public string Passwort { get; set; }

        [JsonPropertyName("sslVerschlüsselung")] [Name("SSL-Verschlüsselung")]
        public bool? SslVerschlüsselung { get; set; }

        /// <summary>
        /// JSON keys with umlauts, such as "höchsteBereitsAbgefragteId", must match character for
        /// character when read, because System.Text.Json compares names case-sensitively unless its
        /// options change that.
        /// </summary>
        [JsonPropertyName("höchsteBereitsAbgefragteId")] [Name("Höchste bereits abgefragte ID")]
        public int? HöchsteBereitsAbgefragteId { get; set; }

        [JsonPropertyName("anzeige")]
        public string Anzeige { get; set; }

        [JsonPropertyName("aktiv")]
        public bool? Aktiv { get; set; }
    }

}
