/*
 * Holds the German title of the data migration task form.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class DataMigrationTask
	{
        public static string Datenmigrationsaufgabe => "Datenmigrationsaufgabe";
	}
}
