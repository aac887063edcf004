/*
 * Exposes constant attribute name strings: the five shared ones plus Bezeichnung, each returning a
 * literal identical to its property name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Anwendungstyp
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Bezeichnung => "Bezeichnung";
    }
}
