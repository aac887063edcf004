using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a migration task execution record. The order here differs from
/// DataMigrationTaskExecution, which has no effect on lookups by name.
/// </summary>
public static class MigrationTaskExecution
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String MigrationTask { get { return "MigrationTask"; } }
    public static String MigrationTaskRef { get { return "MigrationTaskRef"; } }
    public static String ExecutionStartedOn { get { return "ExecutionStartedOn"; } }
    public static String ExecutionFinishedOn { get { return "ExecutionFinishedOn"; } }
}
