/*
 * Holds the privilege administration form title, with spaces and without Core.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonBerechtigungenCore
	{
        public static string VerwaltungVonBerechtigungen => "Verwaltung von Berechtigungen";
	}
}
