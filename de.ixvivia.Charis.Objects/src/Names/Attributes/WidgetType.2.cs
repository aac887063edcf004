/*
 * Holds the attribute names of WidgetType as static properties, each returning a string equal to
 * its name. These include the minimum and maximum cardinality and the size suggestions.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class WidgetType
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string AttributeType => "AttributeType";
	public static string Name => "Name";
	public static string TechnicalName => "TechnicalName";
	public static string MinimumCardinality => "MinimumCardinality";
	public static string MaximumCardinality => "MaximumCardinality";
	public static string SuggestUseAdditionalWidth => "SuggestUseAdditionalWidth";
	public static string SuggestUseAdditionalHeight => "SuggestUseAdditionalHeight";
	public static string Fullname => "Fullname";
}
