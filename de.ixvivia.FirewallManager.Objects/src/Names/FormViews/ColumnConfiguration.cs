/*
 * Holds the column configuration form title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class ColumnConfiguration
	{
        	public static string ColumnConfiguration_ => "column configuration";
	}
}
