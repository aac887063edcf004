/*
 * Holds the lower-case label of the migration task execution form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class MigrationTaskExecution
{
    public static string MigrationTaskExecution_ => "migration task execution";
}
