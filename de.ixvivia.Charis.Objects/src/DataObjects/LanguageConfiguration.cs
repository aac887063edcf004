using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// Table of language configurations
/// </summary>
public class LanguageConfiguration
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
    /// languages
    /// </summary>
    [NameAttribute("languages")]
    [JsonPropertyName("languages")]
    public IList<Guid>? Languages { get; set; }

    /// <summary>
    /// allowed languages
    /// </summary>
    [NameAttribute("allowed languages")]
    [JsonPropertyName("allowedLanguages")]
    public IList<Guid>? AllowedLanguages { get; set; }

    /// <summary>
    /// base language
    /// </summary>
    [NameAttribute("base language")]
    [JsonPropertyName("baseLanguage")]
    public Guid? BaseLanguage { get; set; }

    /// <summary>
    /// active languages
    /// </summary>
    [NameAttribute("active languages")]
    [JsonPropertyName("activeLanguages")]
    public IList<Guid>? ActiveLanguages { get; set; }
}
