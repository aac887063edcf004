/*
 * Holds the option set for an entity diagram as a plain record that both CsvHelper and
 * System.Text.Json can read and write. Each property carries a spaced CSV header and a camelCase
 * JSON key, so one class serves both formats.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ParameterForEntityDiagram
{
    /// <summary>
    /// Every property is nullable, starting with the five bookkeeping fields shared by these data
    /// objects. A missing column or key therefore leaves null rather than 0, false or a default
    /// date.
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

    /// <summary>
    /// Each show flag is a bool? with three states: true, false, or null when the value was never
    /// supplied. Consumers must decide what null means.
    /// </summary>
    [Name( "show administration entities" )]
    [JsonPropertyName( "showAdministrationEntities" )]
    public bool? ShowAdministrationEntities { get; set; }

    [Name( "show parameter entities" )]
    [JsonPropertyName( "showParameterEntities" )]
    public bool? ShowParameterEntities { get; set; }

    [Name( "show all references" )]
    [JsonPropertyName( "showAllReferences" )]
    public bool? ShowAllReferences { get; set; }

    [Name( "show self references" )]
    [JsonPropertyName( "showSelfReferences" )]
    public bool? ShowSelfReferences { get; set; }

    [Name( "show network of the selected entity only" )]
    [JsonPropertyName( "showNetworkOfTheSelectedEntityOnly" )]
    public bool? ShowNetworkOfTheSelectedEntityOnly { get; set; }
}
