/*
 * Returns one constant form view name; the property name equals the literal.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class DataMigrationTask
    {
        public static string Datenmigrationsaufgabe => "Datenmigrationsaufgabe";
    }
}
