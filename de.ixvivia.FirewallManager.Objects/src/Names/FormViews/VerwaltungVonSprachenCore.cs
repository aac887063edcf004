/*
 * Holds the language administration title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonSprachenCore
	{
        public static string VerwaltungVonSprachenCore_ => "Verwaltung von Sprachen (Core)";
	}
}
