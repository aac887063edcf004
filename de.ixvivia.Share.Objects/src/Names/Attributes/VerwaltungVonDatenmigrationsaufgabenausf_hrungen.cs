/*
 * Each static getter returns its own name as a literal, e.g. Owner returns "Owner".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonDatenmigrationsaufgabenausführungen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// The ü stays in the literal; both as an identifier and as a string it must be written
        /// with the umlaut, not as ue.
        /// </summary>
        public static string Datenmigrationsaufgabenausführungen { get { return "Datenmigrationsaufgabenausführungen"; } }
        public static string SelektiertesDatenmigrationsaufgabenausführung { get { return "SelektiertesDatenmigrationsaufgabenausführung"; } }
    }
}
