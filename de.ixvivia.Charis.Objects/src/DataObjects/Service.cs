/*
 * Describes a service record with a display name, a technical name and two wait times in seconds,
 * all mapped to CSV headers and JSON keys alongside the shared ID, LOID, timestamp and sort key
 * fields.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Service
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

    [Name( "name" )]
    [JsonPropertyName( "name" )]
    public string? Name { get; set; }

    [Name( "technical name" )]
    [JsonPropertyName( "technicalName" )]
    public string? TechnicalName { get; set; }

    /// <summary>
    /// By their headers, both wait times are int? counts of seconds. The class accepts null, zero
    /// or negative values and converts nothing, so a 90 read from input stays 90 rather than
    /// becoming 1.5 minutes.
    /// </summary>
    [Name( "wait time in seconds" )]
    [JsonPropertyName( "waitTimeInSeconds" )]
    public int? WaitTimeInSeconds { get; set; }

    [Name( "initial wait time in seconds" )]
    [JsonPropertyName( "initialWaitTimeInSeconds" )]
    public int? InitialWaitTimeInSeconds { get; set; }
}
