/*
 * Returns one constant form view name, spelled exactly like its property.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class DataMigrationTaskExecution
    {
        public static string Datenmigrationsaufgabenausführung => "Datenmigrationsaufgabenausführung";
    }
}
