/*
 * Each static getter returns a literal equal to its property name, e.g. Benutzer returns
 * "Benutzer".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonBenutzerCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// The other VerwaltungVon classes here return the same "Owner", so the string alone does
        /// not tell which class it came from.
        /// </summary>
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Benutzer { get { return "Benutzer"; } }
        public static string SelektierterBenutzerCore { get { return "SelektierterBenutzerCore"; } }
    }
}
