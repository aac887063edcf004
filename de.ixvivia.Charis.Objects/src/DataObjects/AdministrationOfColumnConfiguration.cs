/*
 * Holds one administration record for column configurations as plain data: the chosen user, entity
 * and table view, each alongside a list of allowed names, plus a message and the configurations
 * referenced by Guid. Each property is mapped by attribute to a CsvHelper header and a
 * System.Text.Json name. No code relates the allowed lists to the chosen values.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfColumnConfiguration
    {
        [CsvHelper.Configuration.Attributes.Name("ID")]
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public int? Id { get; set; }
        [CsvHelper.Configuration.Attributes.Name("LOID")]
        [System.Text.Json.Serialization.JsonPropertyName("loid")]
        public Guid? Loid { get; set; }
        /// <summary>
        /// The CSV headers for the timestamps and sort key are "Erstellt am", "Aktualisiert am" and
        /// "Sortierschlüssel". They do not match the English headers used by sibling classes, so
        /// CSV files for this type need those header texts. The JSON names stay createdOn,
        /// updatedOn and sortKey.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Erstellt am")]
        [System.Text.Json.Serialization.JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("Aktualisiert am")]
        [System.Text.Json.Serialization.JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("Sortierschlüssel")]
        [System.Text.Json.Serialization.JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }
        [CsvHelper.Configuration.Attributes.Name("owner")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// These are names as strings, not Guids, unlike the reference lists elsewhere in these
        /// records. The list is null until assigned.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("allowed user names")]
        [System.Text.Json.Serialization.JsonPropertyName("allowedUserNames")]
        public IList<String> AllowedUserNames { get; set; }
        /// <summary>
        /// This is set independently of AllowedUserNames. Nothing here checks that it is one of the
        /// allowed names.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("user name")]
        [System.Text.Json.Serialization.JsonPropertyName("userName")]
        public String UserName { get; set; }
        [CsvHelper.Configuration.Attributes.Name("allowed entity names")]
        [System.Text.Json.Serialization.JsonPropertyName("allowedEntityNames")]
        public IList<String> AllowedEntityNames { get; set; }
        /// <summary>
        /// This pairs with AllowedEntityNames only by naming. Neither property validates the other.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("entity name of table view")]
        [System.Text.Json.Serialization.JsonPropertyName("entityNameOfTableView")]
        public String EntityNameOfTableView { get; set; }
        [CsvHelper.Configuration.Attributes.Name("allowed table view names")]
        [System.Text.Json.Serialization.JsonPropertyName("allowedTableViewNames")]
        public IList<String> AllowedTableViewNames { get; set; }
        /// <summary>
        /// This string is likewise not checked against AllowedTableViewNames.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("table view name")]
        [System.Text.Json.Serialization.JsonPropertyName("tableViewName")]
        public String TableViewName { get; set; }
        [CsvHelper.Configuration.Attributes.Name("user message")]
        [System.Text.Json.Serialization.JsonPropertyName("userMessage")]
        public String UserMessage { get; set; }
        /// <summary>
        /// This holds Guid references, and SelectedColumnConfiguration is a separate value with no
        /// enforced membership in this list.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("column configurations")]
        [System.Text.Json.Serialization.JsonPropertyName("columnConfigurations")]
        public IList<Guid> ColumnConfigurations { get; set; }
        [CsvHelper.Configuration.Attributes.Name("selected column configuration")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedColumnConfiguration")]
        public Guid? SelectedColumnConfiguration { get; set; }
    }
}
