/*
 * Returns constant attribute name strings that are identical to their property names, each fixed
 * at compile time.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class DataMigrationTaskExecution
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        /// <summary>
        /// DataMigrationTask and DataMigrationTaskRef are two distinct strings, so code keyed to
        /// one will not match the other.
        /// </summary>
        public static string DataMigrationTask => "DataMigrationTask";
        public static string DataMigrationTaskRef => "DataMigrationTaskRef";
        public static string ExecutionStartedOn => "ExecutionStartedOn";
        public static string ExecutionFinishedOn => "ExecutionFinishedOn";
    }
}
