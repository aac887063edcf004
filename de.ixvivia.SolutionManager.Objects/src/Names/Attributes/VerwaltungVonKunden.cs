/*
 * Supplies one string key per attribute name, each equal to its own property name. Suchbegriff
 * returns the same string as in the other classes that declare it.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class VerwaltungVonKunden
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Kunden { get { return "Kunden"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
    }
}
