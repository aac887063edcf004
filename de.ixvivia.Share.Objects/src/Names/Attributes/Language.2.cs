/*
 * Supplies get-only string keys equal to their property names, with no fields and no computation.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Language

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Name { get { return "Name"; } }

        public static string IsoCode { get { return "IsoCode"; } }

        /// <summary>
        /// A separate key from IsoCode, not a value built from it.
        /// </summary>
        public static string IsoCodeSuffix { get { return "IsoCodeSuffix"; } }

    }
}
