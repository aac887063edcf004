/*
 * Holds the title of the task execution administration form; the underscore keeps it distinct from
 * the class.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonDatenmigrationsaufgabenausführungen
	{
        	public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ => "Verwaltung von Datenmigrationsaufgabenausführungen";

	}
}
