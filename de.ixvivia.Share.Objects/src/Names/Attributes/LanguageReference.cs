/*
 * Each static getter returns its own name as a string literal.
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
        public static string LanguageConfiguration { get { return "LanguageConfiguration"; } }
        /// <summary>
        /// Inside this class the simple name Language binds to this property, so the Language class
        /// must be reached by its qualified name.
        /// </summary>
        public static string Language { get { return "Language"; } }
    }
}
