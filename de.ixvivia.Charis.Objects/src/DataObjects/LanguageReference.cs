using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// Table of language references
/// </summary>
public class LanguageReference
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
    /// language configuration
    /// </summary>
    [NameAttribute("language configuration")]
    [JsonPropertyName("languageConfiguration")]
    public Guid? LanguageConfiguration { get; set; }

    /// <summary>
    /// language
    /// </summary>
    [NameAttribute("language")]
    [JsonPropertyName("language")]
    public Guid? Language { get; set; }
}
