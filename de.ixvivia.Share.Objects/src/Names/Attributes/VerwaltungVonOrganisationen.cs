/*
 * Each static getter returns a literal equal to its property name, e.g. Organisationen returns
 * "Organisationen".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonOrganisationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// "Suchbegriff" and "Anzeige" are returned by several classes here, so the string alone
        /// does not say which class it belongs to.
        /// </summary>
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Organisationen { get { return "Organisationen"; } }
        public static string SelektierteOrganisation { get { return "SelektierteOrganisation"; } }
    }
}
