/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * Server.DnsName yields "DnsName".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Server
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Returns the same string as VerwaltungVonServer.ErlaubteOrgniasationen. Both must keep
        /// that spelling for keys taken from either class to match.
        /// </summary>
        public static string ErlaubteOrgniasationen { get { return "ErlaubteOrgniasationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string Hostname { get { return "Hostname"; } }
        public static string DnsName { get { return "DnsName"; } }
        public static string Ipv4Adresse { get { return "Ipv4Adresse"; } }
        public static string InterneBezeichnung { get { return "InterneBezeichnung"; } }
        /// <summary>
        /// Anzeige returns the same string as the Anzeige members of Organisation,
        /// VerwaltungVonServer and the other classes that declare one.
        /// </summary>
        public static string Anzeige { get { return "Anzeige"; } }
    }
}
