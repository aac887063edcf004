/*
 * Holds one administration record for migration tasks as plain data: a search text, a message, the
 * tasks as Guids and a selection. Each property maps by attribute to a CsvHelper header and a
 * System.Text.Json name, and nullable scalars keep absent values null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfMigrationTasks
    {
        [CsvHelper.Configuration.Attributes.Name("ID")]
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public int? Id { get; set; }
        [CsvHelper.Configuration.Attributes.Name("LOID")]
        [System.Text.Json.Serialization.JsonPropertyName("loid")]
        public Guid? Loid { get; set; }
        [CsvHelper.Configuration.Attributes.Name("created on")]
        [System.Text.Json.Serialization.JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("updated on")]
        [System.Text.Json.Serialization.JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("sort key")]
        [System.Text.Json.Serialization.JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }
        /// <summary>
        /// The CSV header "Besitzer" and the JSON name "owner" are independent mappings.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// The lowercase string keyword is the same type as the String used in sibling classes, so
        /// serialization behaves identically.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("search string")]
        [System.Text.Json.Serialization.JsonPropertyName("searchString")]
        public string SearchString { get; set; }
        /// <summary>
        /// This is a plain stored text. Nothing in this class sets it.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("user message")]
        [System.Text.Json.Serialization.JsonPropertyName("userMessage")]
        public string UserMessage { get; set; }
        /// <summary>
        /// This list is null by default, and SearchString is never applied to it here.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("migration tasks")]
        [System.Text.Json.Serialization.JsonPropertyName("migrationTasks")]
        public IList<Guid> MigrationTasks { get; set; }
        /// <summary>
        /// This may be null. Nothing here requires it to appear in MigrationTasks.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected migration task")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedMigrationTask")]
        public Guid? SelectedMigrationTask { get; set; }
    }
}
