/*
 * Provides six read-only string keys, each a literal equal to its property name; the getters keep
 * no state.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Verwendungskategorie

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Bezeichnung is the only key beyond the shared five.
        /// </summary>
        public static string Bezeichnung { get { return "Bezeichnung"; } }

    }
}
