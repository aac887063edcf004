/*
 * Holds the task administration form title; the underscore keeps it distinct from the class.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonDatenmigrationsaufgaben
	{
        	public static string VerwaltungVonDatenmigrationsaufgaben_ => "Verwaltung von Datenmigrationsaufgaben";

	}
}
