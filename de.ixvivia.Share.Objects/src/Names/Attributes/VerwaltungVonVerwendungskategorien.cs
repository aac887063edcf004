/*
 * Each static getter returns its own name as a literal, e.g. Owner returns "Owner".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonVerwendungskategorien
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Verwendungskategorien { get { return "Verwendungskategorien"; } }
        /// <summary>
        /// Like Owner and the first five properties, this getter takes no input and cannot fail; it
        /// returns the same string on each call.
        /// </summary>
        public static string SelektierteVerwendungskategorie { get { return "SelektierteVerwendungskategorie"; } }
    }
}
