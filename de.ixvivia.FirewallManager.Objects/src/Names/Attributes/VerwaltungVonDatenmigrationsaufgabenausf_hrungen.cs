/*
 * Gives the attribute names of VerwaltungVonDatenmigrationsaufgabenausführungen as string
 * constants. Each string, including the ü in the list name, equals the property name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class VerwaltungVonDatenmigrationsaufgabenausführungen
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string Owner => "Owner";		public static string Datenmigrationsaufgabenausführungen => "Datenmigrationsaufgabenausführungen";	}
}
