/*
 * Provides read-only string keys whose values echo their property names, starting with the five,
 * Id through SortKey, shared by every sibling class here.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class DataMigrationTaskExecution

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Distinct from DataMigrationTaskRef below; inside this class, plain DataMigrationTask
        /// resolves to this property, not the class.
        /// </summary>
        public static string DataMigrationTask { get { return "DataMigrationTask"; } }

        public static string DataMigrationTaskRef { get { return "DataMigrationTaskRef"; } }

        public static string ExecutionStartedOn { get { return "ExecutionStartedOn"; } }

        public static string ExecutionFinishedOn { get { return "ExecutionFinishedOn"; } }

    }
}
