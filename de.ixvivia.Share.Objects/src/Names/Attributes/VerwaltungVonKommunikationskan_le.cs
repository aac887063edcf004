/*
 * Each static getter returns a literal equal to its property name, e.g. Owner returns "Owner".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonKommunikationskanäle
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// This literal and "SelektierterKommunikationskanal" below are plain strings; the ä
        /// appears only in the plural one.
        /// </summary>
        public static string Kommunikationskanäle { get { return "Kommunikationskanäle"; } }
        public static string SelektierterKommunikationskanal { get { return "SelektierterKommunikationskanal"; } }
    }
}
