/*
 * Models a named sorting direction as a small record with the common ID, LOID, timestamp and sort
 * key fields, serializable through CsvHelper and System.Text.Json attributes.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class SortingDirection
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

    /// <summary>
    /// SortKey is a separate int? from Id, so the order of records can differ from their numeric
    /// identity.
    /// </summary>
    [Name( "sort key" )]
    [JsonPropertyName( "sortKey" )]
    public int? SortKey { get; set; }

    [Name( "name" )]
    [JsonPropertyName( "name" )]
    public string? Name { get; set; }
}
