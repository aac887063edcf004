/*
 * Each static getter returns a literal equal to its property name, e.g. SelektierteAnsprechperson
 * returns "SelektierteAnsprechperson".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonAnsprechpersonen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// Inside this class Organisation binds to this property, so the Organisation class needs
        /// its qualified name.
        /// </summary>
        public static string Organisation { get { return "Organisation"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        /// <summary>
        /// Plural "Ansprechpersonen" and singular "SelektierteAnsprechperson" are distinct strings;
        /// use the one matching the intended attribute.
        /// </summary>
        public static string Ansprechpersonen { get { return "Ansprechpersonen"; } }
        public static string SelektierteAnsprechperson { get { return "SelektierteAnsprechperson"; } }
    }
}
