using CsvHelper.Configuration.Attributes;
using System;
using System.Text.Json.Serialization;

namespace de.ixvivia.Share.Objects.DataObjects
{
    /// <summary>
    /// Data information of a street address.
    /// </summary>
    public class Adresse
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
        [Name("Erstellt am")]
        [JsonPropertyName("createdOn")]
        public Nullable<DateTime> CreatedOn { get; set; }
        /// <summary>
        /// Last modification date.
        /// </summary>
        [Name("Aktualisiert am")]
        [JsonPropertyName("updatedOn")]
        public Nullable<DateTime> UpdatedOn { get; set; }
        /// <summary>
        /// Sort key.
        /// </summary>
        [Name("Sortierschlüssel")]
        [JsonPropertyName("sortKey")]
        public Nullable<int> SortKey { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Ansprechperson"/>.
        /// </summary>
        [JsonPropertyName("ansprechperson")]
        public Nullable<Guid> Ansprechperson { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Anschrift"/>.
        /// </summary>
        [JsonPropertyName("anschrift")]
        public Nullable<Guid> Anschrift { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Verwendungskategorie"/>
        /// </summary>
        [JsonPropertyName("kategorie")]
        public Nullable<Guid> Kategorie { get; set; }
        /// <summary>
        /// Arbitrary comment.
        /// </summary>
        [JsonPropertyName("bemerkung")]
        public string Bemerkung { get; set; }
        /// <summary>
        /// Only a JSON name is set here. CsvHelper then uses the member name "Anzeige" as the CSV
        /// header, as it does for Ansprechperson, Anschrift, Kategorie and Bemerkung.
        /// </summary>
        [JsonPropertyName("anzeige")]
        public string Anzeige { get; set; }

        /// <summary>
        /// Keeps a public parameterless constructor, which CsvHelper and System.Text.Json need for
        /// reading, even if another constructor is added.
        /// </summary>
        public Adresse() { }
    }
}
