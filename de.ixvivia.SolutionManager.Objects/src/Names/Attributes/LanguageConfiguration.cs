/*
 * Holds constant attribute name strings equal to their property names: the five shared ones plus
 * Languages, AllowedLanguages, BaseLanguage and ActiveLanguages, each an independent literal.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class LanguageConfiguration
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Languages => "Languages";
        public static string AllowedLanguages => "AllowedLanguages";
        public static string BaseLanguage => "BaseLanguage";
        public static string ActiveLanguages => "ActiveLanguages";
    }
}
