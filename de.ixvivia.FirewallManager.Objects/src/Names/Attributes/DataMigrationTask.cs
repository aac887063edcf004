/*
 * Gives the attribute names of DataMigrationTask as string constants, each equal to its property
 * name, so code can name fields without literal strings.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class DataMigrationTask
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string Name => "Name";		public static string TechnicalName => "TechnicalName";		public static string ClassName => "ClassName";		public static string Description => "Description";	}
}
