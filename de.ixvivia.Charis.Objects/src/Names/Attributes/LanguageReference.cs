// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for LanguageReference. Besides the five shared names it holds
    /// LanguageConfiguration and Language, spelled the same as the classes that list those
    /// entities' attributes.
    /// </summary>
    public static class LanguageReference
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string LanguageConfiguration => "LanguageConfiguration";
        public static string Language => "Language";
    }
}
