/*
 * Holds the attribute names of TableView as static properties, each returning a string equal to
 * its own name. Callers can use these instead of literal column names.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class TableView
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Entity => "Entity";
	public static string Name => "Name";
	public static string ColorAttributes => "ColorAttributes";
	public static string ForegroundColor => "ForegroundColor";
	public static string BackgroundColor => "BackgroundColor";
	public static string Comment => "Comment";
	public static string Columns => "Columns";
	public static string DynamicRowHeight => "DynamicRowHeight";
	public static string Hidden => "Hidden";
}
