/*
 * Each static getter returns a literal equal to its property name, e.g.
 * LanguageConfiguration.BaseLanguage returns "BaseLanguage".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class LanguageConfiguration
    {
        /// <summary>
        /// These are properties, not const fields, so they cannot serve as attribute arguments or
        /// switch case labels, which need compile-time constants.
        /// </summary>
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Languages { get { return "Languages"; } }
        public static string AllowedLanguages { get { return "AllowedLanguages"; } }
        public static string BaseLanguage { get { return "BaseLanguage"; } }
        public static string ActiveLanguages { get { return "ActiveLanguages"; } }
    }
}
