/*
 * Supplies string keys as literals equal to their identifiers.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class DataMigrationTaskExecution
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    /// <summary>
    /// This property has the same name as the DataMigrationTask class in this namespace. Inside
    /// this class that simple name means the property, so code here must qualify the class.
    /// </summary>
    public static string DataMigrationTask => "DataMigrationTask";

    public static string DataMigrationTaskRef => "DataMigrationTaskRef";

    public static string ExecutionStartedOn => "ExecutionStartedOn";

    public static string ExecutionFinishedOn => "ExecutionFinishedOn";

}
