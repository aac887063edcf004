/*
 * Returns fixed string keys, each literal identical to its property name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Land

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Name { get { return "Name"; } }

        /// <summary>
        /// Keeps the ü in its literal; an ASCII spelling of the key is a different string.
        /// </summary>
        public static string AbkürzungIso2 { get { return "AbkürzungIso2"; } }

    }
}
