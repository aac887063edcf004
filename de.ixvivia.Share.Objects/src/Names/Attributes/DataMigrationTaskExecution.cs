/*
 * Gives the attribute keys of DataMigrationTaskExecution, each a literal matching its property
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class DataMigrationTaskExecution
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    /// <summary>
    /// Holds only the key text "DataMigrationTaskRef", which differs from the entity name
    /// DataMigrationTask.
    /// </summary>
    public static string DataMigrationTaskRef => "DataMigrationTaskRef";
    public static string ExecutionStartedOn => "ExecutionStartedOn";
    public static string ExecutionFinishedOn => "ExecutionFinishedOn";
    public static string Message => "Message";

  }
}
