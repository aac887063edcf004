/*
 * Lists the attribute names for DataMigrationTaskExecution, each string equal to its property
 * name.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class DataMigrationTaskExecution
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        /// <summary>
        /// DataMigrationTaskRef differs from the sibling class name DataMigrationTask, so that
        /// class stays reachable unqualified here.
        /// </summary>
        public static string DataMigrationTaskRef { get; } = "DataMigrationTaskRef";
        public static string ExecutionStartedOn { get; } = "ExecutionStartedOn";
        public static string ExecutionFinishedOn { get; } = "ExecutionFinishedOn";
        public static string Message { get; } = "Message";
    }
}
