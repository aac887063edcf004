/*
 * Supplies one string key per attribute name, each equal to its own property name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class PersönlicheEinstellungenSolutionManager
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Returns "Owner", the property name. The data objects bind their Owner properties to the
        /// CSV header "Besitzer", which is a different string.
        /// </summary>
        public static string Owner { get { return "Owner"; } }
        public static string BesitzerAnzeige { get { return "BesitzerAnzeige"; } }
        public static string HostAbhängigeEinstellungen { get { return "HostAbhängigeEinstellungen"; } }
    }
}
