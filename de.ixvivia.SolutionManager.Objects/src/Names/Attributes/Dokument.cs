/*
 * Returns constant attribute name strings equal to their property names. Anwendungsbereitstellung
 * is a property here, so inside this class it hides the attribute class of the same name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Dokument
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Anwendungsbereitstellung => "Anwendungsbereitstellung";
        public static string Bezeichnung => "Bezeichnung";
        public static string Datei => "Datei";
    }
}
