/*
 * Constant title text, written as a literal rather than produced by nameof.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class DataMigrationTaskExecution
    {
        public static string DataMigrationTaskExecution_ => "data migration task execution";
    }
}
