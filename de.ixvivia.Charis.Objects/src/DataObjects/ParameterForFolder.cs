/*
 * Carries a single folder value as text, plus the shared ID, LOID, timestamp and sort key fields,
 * mapped to fixed CSV headers and JSON keys.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ParameterForFolder
{
    /// <summary>
    /// Id is an int? and Loid a Guid?; these are two separate identifiers, and nothing here keeps
    /// them in step.
    /// </summary>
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

    [Name( "folder" )]
    [JsonPropertyName( "folder" )]
    public string? Folder { get; set; }
}
