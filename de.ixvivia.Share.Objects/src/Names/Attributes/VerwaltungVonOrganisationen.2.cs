/*
 * Provides read-only string keys whose literals equal their property names; the static class
 * cannot be instantiated, and every call returns the same text.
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

        public static string Suchbegriff { get { return "Suchbegriff"; } }

        public static string Anzeige { get { return "Anzeige"; } }

        public static string Organisationen { get { return "Organisationen"; } }

        /// <summary>
        /// Separate key from Organisationen above; it returns only its name and keeps no selected
        /// value.
        /// </summary>
        public static string SelektierteOrganisation { get { return "SelektierteOrganisation"; } }

    }
}
