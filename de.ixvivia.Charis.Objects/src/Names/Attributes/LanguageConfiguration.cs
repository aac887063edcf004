// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for LanguageConfiguration. Languages, AllowedLanguages,
    /// BaseLanguage and ActiveLanguages are four distinct strings. LanguageReference, whose
    /// LanguageConfiguration and Language names match this class and Language, is declared
    /// separately.
    /// </summary>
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
