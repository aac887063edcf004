/*
 * Single title literal for the migration task form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class MigrationTask
    {
        public static string MigrationTask_ => "migration task";
    }
}
