/*
 * Represents a named privilege record with the shared ID, LOID, timestamp and sort key fields,
 * mapped to CSV headers and JSON keys through attributes.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Privilege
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

    /// <summary>
    /// Nothing in the class enforces a unique or non-empty Name.
    /// </summary>
    [Name( "name" )]
    [JsonPropertyName( "name" )]
    public string? Name { get; set; }
}
