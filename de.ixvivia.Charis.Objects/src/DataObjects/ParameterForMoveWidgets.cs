/*
 * Describes a request to move or copy form view widgets: an entity, its available form views, a
 * source and a target form view, the available and selected widgets, and a copy flag. All of it is
 * serializable to CSV and JSON, and nothing here checks that the selections lie inside the
 * available lists.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ParameterForMoveWidgets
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

    /// <summary>
    /// In JSON, the list properties are arrays of Guid strings. Each available list sits beside its
    /// selected counterpart, so a consumer can compare a choice with what was offered.
    /// </summary>
    [Name( "available form views" )]
    [JsonPropertyName( "availableFormViews" )]
    public IList<Guid>? AvailableFormViews { get; set; }

    [Name( "target form view" )]
    [JsonPropertyName( "targetFormView" )]
    public Guid? TargetFormView { get; set; }

    [Name( "source form view" )]
    [JsonPropertyName( "sourceFormView" )]
    public Guid? SourceFormView { get; set; }

    [Name( "available form view widgets" )]
    [JsonPropertyName( "availableFormViewWidgets" )]
    public IList<Guid>? AvailableFormViewWidgets { get; set; }

    [Name( "selected form view widgets" )]
    [JsonPropertyName( "selectedFormViewWidgets" )]
    public IList<Guid>? SelectedFormViewWidgets { get; set; }

    /// <summary>
    /// The class sets no default, so CopyWidgets stays null unless input supplies it, and readers
    /// must choose what an unset flag means.
    /// </summary>
    [Name( "copy widgets" )]
    [JsonPropertyName( "copyWidgets" )]
    public bool? CopyWidgets { get; set; }
}
