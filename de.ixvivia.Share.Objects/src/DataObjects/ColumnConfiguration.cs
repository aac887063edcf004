using CsvHelper.Configuration.Attributes;
using System;
using System.Text.Json.Serialization;

namespace de.ixvivia.Share.Objects.DataObjects
{
    /// <summary>
    /// The order and width of the table columns of a table view.
    /// </summary>
    public class ColumnConfiguration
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
        /// Globally unique identifier in relation to <see cref="BenutzerCore"/>.
        /// </summary>
        [Name("user Loid")]
        [JsonPropertyName("userLoid")]
        public Nullable<Guid> UserLoid { get; set; }

        /// <summary>
        /// Globally unique identifier in relation to <see cref="Tabellenansicht"/>.
        /// </summary>
        [Name("table Loid")]
        [JsonPropertyName("tableLoid")]
        public Nullable<Guid> TableLoid { get; set; }

        /// <summary>
        /// A fieldame of the table view.
        /// </summary>
        [Name("fieldname")]
        [JsonPropertyName("fieldname")]
        public String Fieldname { get; set; }
        /// <summary>
        /// Width of the column in pixels.
        /// </summary>
        [Name("width")]
        [JsonPropertyName("width")]
        public Nullable<int> Width { get; set; }
        /// <summary>
        /// User name.
        /// </summary>
        [Name("user name")]
        [JsonPropertyName("userName")]
        public String UserName { get; set; }
        /// <summary>
        /// Name of the entity as named in the source code. May differ slightly from the name of the database table.
        /// </summary>
        [Name("entity name of table view")]
        [JsonPropertyName("entityNameOfTableView")]
        public String EntityNameOfTableView { get; set; }
        /// <summary>
        /// Name of the table view.
        /// </summary>
        [Name("table view name")]
        [JsonPropertyName("tableViewName")]
        public String TableViewName { get; set; }

        /// <summary>
        /// Keeps a public parameterless constructor for reading with CsvHelper and
        /// System.Text.Json, even if another constructor is added.
        /// </summary>
        public ColumnConfiguration() { }
    }
}
