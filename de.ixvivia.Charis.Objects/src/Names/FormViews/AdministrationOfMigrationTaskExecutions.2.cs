/*
 * Holds the lower-case label of the migration task executions administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfMigrationTaskExecutions
{
    public static string AdministrationOfMigrationTaskExecutions_ => "administration of migration task executions";
}
