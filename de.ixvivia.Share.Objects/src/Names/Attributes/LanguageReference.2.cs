/*
 * Read-only static properties return string keys spelled like their own names.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class LanguageReference

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Inside this class, plain LanguageConfiguration and Language resolve to these properties
        /// rather than the sibling classes.
        /// </summary>
        public static string LanguageConfiguration { get { return "LanguageConfiguration"; } }

        public static string Language { get { return "Language"; } }

    }
}
