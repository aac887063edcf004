/*
 * Records one run of a data migration task. It stores the task's Guid, the start and finish times
 * and a message, each mapped to a CSV header and a JSON key.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class DataMigrationTaskExecution
    {        
        [Name("ID")]
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Guid? Loid { get; set; }

        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        [Name("data migration task ref")]
        [JsonPropertyName("dataMigrationTaskRef")]
        public Guid? DataMigrationTaskRef { get; set; }

        [Name("execution started on")]
        [JsonPropertyName("executionStartedOn")]
        public DateTime? ExecutionStartedOn { get; set; }

        /// <summary>
        /// Nullable like ExecutionStartedOn. The class neither orders the two times nor requires
        /// either, so callers must decide what a missing finish time means.
        /// </summary>
        [Name("execution finished on")]
        [JsonPropertyName("executionFinishedOn")]
        public DateTime? ExecutionFinishedOn { get; set; }

        [Name("message")]
        [JsonPropertyName("message")]
        public string Message { get; set; }
    }
}
