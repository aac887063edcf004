/*
 * Describes one column of a table view: the table view, entity and attribute it links to, its
 * display names, widget settings, width, format, alignment, sorting and colors. Links to other
 * records are plain Guid or Guid-list values. Every property is nullable, so any field absent from
 * the CSV or JSON input stays null.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class TableViewColumn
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

    [Name( "table view" )]
    [JsonPropertyName( "tableView" )]
    public Guid? TableView { get; set; }

    [Name( "entity" )]
    [JsonPropertyName( "entity" )]
    public Guid? Entity { get; set; }

    [Name( "attribute" )]
    [JsonPropertyName( "attribute" )]
    public Guid? Attribute { get; set; }

    [Name( "name" )]
    [JsonPropertyName( "name" )]
    public string? Name { get; set; }
    /// <summary>
    /// Name_de keeps the underscore in both its CSV header and its JSON key, breaking the spaced
    /// and camelCase pattern of the other properties, so input must spell it exactly name_de.
    /// </summary>
    [Name( "name_de" )]
    [JsonPropertyName( "name_de" )]
    public string? Name_de { get; set; }

    [Name( "referenced entity" )]
    [JsonPropertyName( "referencedEntity" )]
    public Guid? ReferencedEntity { get; set; }

    [Name( "embedded table view" )]
    [JsonPropertyName( "embeddedTableView" )]
    public Guid? EmbeddedTableView { get; set; }

    /// <summary>
    /// AllowedWidgetTypes lists the permitted choices while WidgetType holds one Guid; nothing here
    /// checks that the chosen type is in the list.
    /// </summary>
    [Name( "allowed widget types" )]
    [JsonPropertyName( "allowedWidgetTypes" )]
    public IList<Guid>? AllowedWidgetTypes { get; set; }

    [Name( "widget type" )]
    [JsonPropertyName( "widgetType" )]
    public Guid? WidgetType { get; set; }

    [Name( "widget class" )]
    [JsonPropertyName( "widgetClass" )]
    public string? WidgetClass { get; set; }

    [Name( "comment" )]
    [JsonPropertyName( "comment" )]
    public string? Comment { get; set; }

    [Name( "example value" )]
    [JsonPropertyName( "exampleValue" )]
    public string? ExampleValue { get; set; }

    /// <summary>
    /// No unit or range is enforced on Width. FixedWidth and HasOwnWidth are independent bool?
    /// flags, so every combination, including null, can occur.
    /// </summary>
    [Name( "width" )]
    [JsonPropertyName( "width" )]
    public int? Width { get; set; }

    [Name( "fixed width" )]
    [JsonPropertyName( "fixedWidth" )]
    public bool? FixedWidth { get; set; }

    [Name( "format string" )]
    [JsonPropertyName( "formatString" )]
    public string? FormatString { get; set; }

    [Name( "horizontal alignment" )]
    [JsonPropertyName( "horizontalAlignment" )]
    public Guid? HorizontalAlignment { get; set; }

    [Name( "has own width" )]
    [JsonPropertyName( "hasOwnWidth" )]
    public bool? HasOwnWidth { get; set; }

    [Name( "is name enabled" )]
    [JsonPropertyName( "isNameEnabled" )]
    public bool? IsNameEnabled { get; set; }

    [Name( "is embedded table view enabled" )]
    [JsonPropertyName( "isEmbeddedTableViewEnabled" )]
    public bool? IsEmbeddedTableViewEnabled { get; set; }

    /// <summary>
    /// SortingDirection holds a Guid rather than an instance of the SortingDirection class.
    /// </summary>
    [Name( "sorting direction" )]
    [JsonPropertyName( "sortingDirection" )]
    public Guid? SortingDirection { get; set; }

    [Name( "invisible" )]
    [JsonPropertyName( "invisible" )]
    public bool? Invisible { get; set; }

    /// <summary>
    /// The colors here are strings, unlike the Guid? colors on TableView.
    /// </summary>
    [Name( "background color" )]
    [JsonPropertyName( "backgroundColor" )]
    public string? BackgroundColor { get; set; }

    [Name( "foreground color" )]
    [JsonPropertyName( "foregroundColor" )]
    public string? ForegroundColor { get; set; }
}
