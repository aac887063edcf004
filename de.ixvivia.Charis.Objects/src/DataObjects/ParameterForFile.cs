/*
 * Carries a single file value as text, alongside the ID, LOID, timestamp and sort key fields
 * shared by the other data objects, for CSV and JSON serialization.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ParameterForFile
{
    [Name( "ID" )]
    [JsonPropertyName( "id" )]
    public int? Id { get; set; }

    [Name( "LOID" )]
    [JsonPropertyName( "loid" )]
    public Guid? Loid { get; set; }

    [Name( "created on" )]
    [JsonPropertyName( "createdOn" )]
    public DateTime? CreatedOn { get; set; }

    [Name( "updated on" )]
    [JsonPropertyName( "updatedOn" )]
    public DateTime? UpdatedOn { get; set; }

    [Name( "sort key" )]
    [JsonPropertyName( "sortKey" )]
    public int? SortKey { get; set; }

    [Name( "file" )]
    [JsonPropertyName( "file" )]
    public string? File { get; set; }
    /// <summary>
    /// Unlike File, this property has no Name or JsonPropertyName attribute, so CsvHelper and
    /// System.Text.Json fall back to their default naming for it.
    /// </summary>
    public string? File_FileName { get; set; }
}
