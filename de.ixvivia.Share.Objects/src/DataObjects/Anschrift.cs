using CsvHelper.Configuration.Attributes;
using System;
using System.Text.Json.Serialization;

namespace de.ixvivia.Share.Objects.DataObjects
{
    /// <summary>
    /// Data information of a street address.
    /// </summary>
    public class Anschrift
    {
        /// <summary>
        /// The ordinal Identification within the database.
        /// </summary>
        [Name("ID")]
        [JsonPropertyName("id")]
        public Nullable<int> Id { get; set; }
        /// <summary>
        /// The globally unique identifier within the case of a database migration.
        /// </summary>
        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Nullable<Guid> Loid { get; set; }
        /// <summary>
        /// Creation date.
        /// </summary>
        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public Nullable<DateTime> CreatedOn { get; set; }
        /// <summary>
        /// Last modification date.
        /// </summary>
        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public Nullable<DateTime> UpdatedOn { get; set; }
        /// <summary>
        /// Sort key.
        /// </summary>
        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public Nullable<int> SortKey { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Organisation"/>.
        /// </summary>
        [JsonPropertyName("organisation")]
        public Nullable<Guid> Organisation { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Adresse"/>.
        /// </summary>
        [JsonPropertyName("adresse")]
        public Nullable<Guid> Adresse { get; set; }
        /// <summary>
        /// Street name.
        /// </summary>
        [JsonPropertyName("straße")]
        public string Straße { get; set; }
        /// <summary>
        /// House number.
        /// </summary>
        [JsonPropertyName("hausnummer")]
        public string Hausnummer { get; set; }

        /// <summary>
        /// Concatenation of <see cref="Straße"/> and <see cref="Hausnummer"/>.
        /// </summary>
        [Name("Straße und Hausnummer")]
        [JsonPropertyName("straßeUndHausnummer")]
        public string StraßeUndHausnummer { get; set; }
        /// <summary>
        /// Zip code.
        /// </summary>
        [JsonPropertyName("postleitzahl")]
        public string Postleitzahl { get; set; }
        /// <summary>
        /// City or region.
        /// </summary>
        [JsonPropertyName("ort")]
        public string Ort { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Land"/>.
        /// </summary>
        [JsonPropertyName("land")]
        public Nullable<Guid> Land { get; set; }
        /// <summary>
        /// Multi-line text.
        /// </summary>
        [Name("Mehrzeiliger Text")]
        [JsonPropertyName("mehrzeiligerText")]
        public string MehrzeiligerText { get; set; }
        /// <summary>
        /// One-line text.
        /// </summary>
        [Name("Einzeiliger Text")]
        [JsonPropertyName("einzeiligerText")]
        public string EinzeiligerText { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Kunde"/>.
        /// </summary>
        [JsonPropertyName("kunde")]
        public Nullable<Guid> Kunde { get; set; }

        /// <summary>
        /// Keeps a public parameterless constructor for reading with CsvHelper and
        /// System.Text.Json, even if another constructor is added.
        /// </summary>
        public Anschrift() { }
    }
}
