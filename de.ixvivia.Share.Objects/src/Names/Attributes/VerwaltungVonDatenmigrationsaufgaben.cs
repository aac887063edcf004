/*
 * Each static getter returns its own name as a literal, e.g. Datenmigrationsaufgaben returns
 * "Datenmigrationsaufgaben".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonDatenmigrationsaufgaben
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Datenmigrationsaufgaben { get { return "Datenmigrationsaufgaben"; } }
        /// <summary>
        /// Compared with ==, the value matches only the exact spelling
        /// "SelektiertesDatenmigrationsaufgabe", since string equality is ordinal and
        /// case-sensitive.
        /// </summary>
        public static string SelektiertesDatenmigrationsaufgabe { get { return "SelektiertesDatenmigrationsaufgabe"; } }
    }
}
