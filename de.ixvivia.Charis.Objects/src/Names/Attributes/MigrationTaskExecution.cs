// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for MigrationTaskExecution. ExecutionStartedOn and
    /// ExecutionFinishedOn are separate names from the shared CreatedOn and UpdatedOn.
    /// MigrationTaskRef uses the Ref suffix also seen in PrivilegeRef.
    /// </summary>
    public static class MigrationTaskExecution
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string MigrationTaskRef => "MigrationTaskRef";
        public static string ExecutionStartedOn => "ExecutionStartedOn";
        public static string ExecutionFinishedOn => "ExecutionFinishedOn";
        public static string Message => "Message";
    }
}
