/*
 * Holds the lowercase English language configuration form title, underscore avoiding the class
 * name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class LanguageConfiguration
	{
        	public static string LanguageConfiguration_ => "language configuration";

	}
}
