using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// Table of migration tasks
/// </summary>
public class MigrationTask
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
    /// name
    /// </summary>
    [NameAttribute("name")]
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    /// <summary>
    /// technical name
    /// </summary>
    [NameAttribute("technical name")]
    [JsonPropertyName("technicalName")]
    public string? TechnicalName { get; set; }

    /// <summary>
    /// class name
    /// </summary>
    [NameAttribute("class name")]
    [JsonPropertyName("className")]
    public string? ClassName { get; set; }

    /// <summary>
    /// description
    /// </summary>
    [NameAttribute("description")]
    [JsonPropertyName("description")]
    public string? Description { get; set; }
}
