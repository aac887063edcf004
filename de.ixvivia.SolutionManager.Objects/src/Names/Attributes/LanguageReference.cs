/*
 * Provides constant attribute name strings. Inside this class, the properties
 * LanguageConfiguration and Language hide the attribute classes of the same names.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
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
