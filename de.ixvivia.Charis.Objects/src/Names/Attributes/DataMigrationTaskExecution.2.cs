using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a data migration task execution record.
/// </summary>
public static class DataMigrationTaskExecution
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    /// <summary>
    /// DataMigrationTaskRef and DataMigrationTask are two separate fields and both must stay
    /// listed.
    /// </summary>
    public static String DataMigrationTaskRef { get { return "DataMigrationTaskRef"; } }
    public static String DataMigrationTask { get { return "DataMigrationTask"; } }
    public static String ExecutionStartedOn { get { return "ExecutionStartedOn"; } }
    public static String ExecutionFinishedOn { get { return "ExecutionFinishedOn"; } }
}
