/*
 * Holds the attribute names of TableViewColumn as static properties. Each getter returns a string
 * equal to the property's name, so renaming a property without its string would break that match.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static partial class TableViewColumn
{
	/// <summary>
	/// Id, Loid, CreatedOn, UpdatedOn and SortKey come first, as in every other name class here.
	/// </summary>
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string TableView => "TableView";
	public static string Entity => "Entity";
	public static string Attribute => "Attribute";
	/// <summary>
	/// The underscore is part of both the property name and the returned string.
	/// </summary>
	public static string Name_en => "Name_en";
	public static string Name => "Name";
	public static string ReferencedEntity => "ReferencedEntity";
	public static string EmbeddedTableView => "EmbeddedTableView";
	public static string AllowedWidgetTypes => "AllowedWidgetTypes";
	public static string WidgetType => "WidgetType";
	public static string WidgetClass => "WidgetClass";
	public static string Comment => "Comment";
	public static string ExampleValue => "ExampleValue";
	public static string Width => "Width";
	public static string FixedWidth => "FixedWidth";
	public static string FormatString => "FormatString";
	public static string HorizontalAlignment => "HorizontalAlignment";
	public static string HasOwnWidth => "HasOwnWidth";
	public static string IsNameEnabled => "IsNameEnabled";
	public static string IsEmbeddedTableViewEnabled => "IsEmbeddedTableViewEnabled";
	public static string SortingDirection => "SortingDirection";
	public static string Invisible => "Invisible";
	public static string BackgroundColor => "BackgroundColor";
	public static string ForegroundColor => "ForegroundColor";
}
