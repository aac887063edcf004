/*
 * Supplies one string key per attribute name, each equal to its own property name.
 * ErlaubteOrgniasationen and Organisation return the same strings as in Server.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class VerwaltungVonServer
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string ErlaubteOrgniasationen { get { return "ErlaubteOrgniasationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        /// <summary>
        /// Inside this class, a bare Server means this property, so the class Server must be
        /// written with its namespace here.
        /// </summary>
        public static string Server { get { return "Server"; } }
    }
}
