/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * LöschenMöglich yields "LöschenMöglich".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class VerwaltungVonOrganisationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        /// <summary>
        /// Organisationen and SelektierteOrganisation are separate keys that differ from the
        /// singular Organisation used in other classes.
        /// </summary>
        public static string Organisationen { get { return "Organisationen"; } }
        public static string SelektierteOrganisation { get { return "SelektierteOrganisation"; } }
        public static string LöschenMöglich { get { return "LöschenMöglich"; } }
    }
}
