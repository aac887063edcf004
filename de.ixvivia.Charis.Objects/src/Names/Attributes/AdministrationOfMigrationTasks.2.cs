/*
 * Holds attribute names for the migration tasks administration object as static properties whose
 * values equal their names; besides the six shared keys it names a search string, a user message
 * and the task list.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfMigrationTasks
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string SearchString => "SearchString";
    public static string UserMessage => "UserMessage";
    public static string MigrationTasks => "MigrationTasks";
}
