/*
 * Gives the attribute names of VerwaltungVonDatenmigrationsaufgaben as string constants, each
 * equal to its property name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class VerwaltungVonDatenmigrationsaufgaben
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string Owner => "Owner";		public static string Datenmigrationsaufgaben => "Datenmigrationsaufgaben";	}
}
