using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// Table of migration task executions
/// </summary>
public class MigrationTaskExecution
{
    /// <summary>
    /// ID
    /// </summary>
    [NameAttribute("ID")]
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    /// <summary>
    /// LOID
    /// </summary>
    [NameAttribute("LOID")]
    [JsonPropertyName("loid")]
    public Guid? Loid { get; set; }

    /// <summary>
    /// created on
    /// </summary>
    [NameAttribute("created on")]
    [JsonPropertyName("createdOn")]
    public DateTime? CreatedOn { get; set; }

    /// <summary>
    /// updated on
    /// </summary>
    [NameAttribute("updated on")]
    [JsonPropertyName("updatedOn")]
    public DateTime? UpdatedOn { get; set; }

    /// <summary>
    /// sort key
    /// </summary>
    [NameAttribute("sort key")]
    [JsonPropertyName("sortKey")]
    public int? SortKey { get; set; }

    /// <summary>
    /// migration task ref
    /// </summary>
    [NameAttribute("migration task ref")]
    [JsonPropertyName("migrationTaskRef")]
    public Guid? MigrationTaskRef { get; set; }

    /// <summary>
    /// execution started on
    /// </summary>
    [NameAttribute("execution started on")]
    [JsonPropertyName("executionStartedOn")]
    public DateTime? ExecutionStartedOn { get; set; }

    /// <summary>
    /// execution finished on
    /// </summary>
    [NameAttribute("execution finished on")]
    [JsonPropertyName("executionFinishedOn")]
    public DateTime? ExecutionFinishedOn { get; set; }

    /// <summary>
    /// message
    /// </summary>
    [NameAttribute("message")]
    [JsonPropertyName("message")]
    public string? Message { get; set; }
}
