/*
 * Holds the lower-case label of the migration task form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class MigrationTask
{
    public static string MigrationTask_ => "migration task";
}
