/*
 * Each static getter returns its own name as a string literal, e.g. Language.IsoCodeSuffix returns
 * "IsoCodeSuffix".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Language
    {
        /// <summary>
        /// Other classes here return the same "Id", so the value alone does not tell which entity
        /// it names.
        /// </summary>
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Name { get { return "Name"; } }
        public static string IsoCode { get { return "IsoCode"; } }
        public static string IsoCodeSuffix { get { return "IsoCodeSuffix"; } }
    }
}
