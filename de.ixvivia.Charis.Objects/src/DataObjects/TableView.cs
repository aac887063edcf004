/*
 * Describes a table view over an entity: its name, comment, colors, column list and display flags,
 * plus the shared ID, LOID, timestamp and sort key fields. Related items such as the entity,
 * colors and columns are held as Guid values or Guid lists rather than nested objects, and the
 * whole record maps to CSV headers and JSON keys.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class TableView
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

    [Name( "entity" )]
    [JsonPropertyName( "entity" )]
    public Guid? Entity { get; set; }

    [Name( "name" )]
    [JsonPropertyName( "name" )]
    public string? Name { get; set; }

    [Name( "color attributes" )]
    [JsonPropertyName( "colorAttributes" )]
    public IList<Guid>? ColorAttributes { get; set; }

    /// <summary>
    /// ForegroundColor and BackgroundColor are Guid? here, whereas TableViewColumn stores its
    /// colors as strings, so values cannot be copied between the two types directly.
    /// </summary>
    [Name( "foreground color" )]
    [JsonPropertyName( "foregroundColor" )]
    public Guid? ForegroundColor { get; set; }

    [Name( "background color" )]
    [JsonPropertyName( "backgroundColor" )]
    public Guid? BackgroundColor { get; set; }

    [Name( "comment" )]
    [JsonPropertyName( "comment" )]
    public string? Comment { get; set; }

    [Name( "columns" )]
    [JsonPropertyName( "columns" )]
    public IList<Guid>? Columns { get; set; }

    [Name( "dynamic row height" )]
    [JsonPropertyName( "dynamicRowHeight" )]
    public bool? DynamicRowHeight { get; set; }

    [Name( "always show search field" )]
    [JsonPropertyName( "alwaysShowSearchField" )]
    public bool? AlwaysShowSearchField { get; set; }

    [Name( "hidden" )]
    [JsonPropertyName( "hidden" )]
    public bool? Hidden { get; set; }

    /// <summary>
    /// SelectedTableViewColumn is a single Guid, and this class does not check it against the
    /// Columns list.
    /// </summary>
    [Name( "selected table view column" )]
    [JsonPropertyName( "selectedTableViewColumn" )]
    public Guid? SelectedTableViewColumn { get; set; }
}
