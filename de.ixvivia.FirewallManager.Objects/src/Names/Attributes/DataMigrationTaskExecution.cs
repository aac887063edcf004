/*
 * Gives the attribute names of DataMigrationTaskExecution as string constants. Each string equals
 * the matching property name, so renaming a property also means updating this class.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class DataMigrationTaskExecution
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string DataMigrationTask => "DataMigrationTask";		public static string DataMigrationTaskRef => "DataMigrationTaskRef";		public static string ExecutionStartedOn => "ExecutionStartedOn";		public static string ExecutionFinishedOn => "ExecutionFinishedOn";	}
}
