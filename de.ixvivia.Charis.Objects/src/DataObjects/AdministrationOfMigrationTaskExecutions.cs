/*
 * Holds one administration record for migration task executions as plain data. Attributes map
 * every property to a CsvHelper header and a System.Text.Json name, so an instance can move
 * through CSV or JSON unchanged in shape. Nullable scalars keep absent values as null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfMigrationTaskExecutions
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
        /// The CSV header is "Besitzer" while the JSON name is "owner". Each attribute affects only
        /// its own format.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This list of Guid references starts as null, because no list is created here.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("migration task executions")]
        [System.Text.Json.Serialization.JsonPropertyName("migrationTaskExecutions")]
        public IList<Guid> MigrationTaskExecutions { get; set; }
        /// <summary>
        /// This is set independently. No check here ties it to an entry in MigrationTaskExecutions.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected migration task execution")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedMigrationTaskExecution")]
        public Guid? SelectedMigrationTaskExecution { get; set; }
    }
}
