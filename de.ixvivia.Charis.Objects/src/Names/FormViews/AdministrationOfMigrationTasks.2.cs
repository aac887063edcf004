/*
 * Holds the lower-case label of the migration tasks administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfMigrationTasks
{
    public static string AdministrationOfMigrationTasks_ => "administration of migration tasks";
}
