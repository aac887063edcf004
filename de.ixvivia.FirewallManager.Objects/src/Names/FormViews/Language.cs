/*
 * Holds the lowercase English language form title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class Language
	{
        	public static string Language_ => "language";
	}
}
