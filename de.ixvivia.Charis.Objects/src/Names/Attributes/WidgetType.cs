// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for WidgetType. MinimumCardinality and MaximumCardinality are
    /// separate names. SuggestUseAdditionalWidth and SuggestUseAdditionalHeight repeat
    /// FormViewWidget's UseAdditionalWidth and UseAdditionalHeight with a Suggest prefix, and
    /// Fullname is the same string that User declares.
    /// </summary>
    public static class WidgetType
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string AttributeType => "AttributeType";
        public static string Name => "Name";
        public static string TechnicalName => "TechnicalName";
        public static string MinimumCardinality => "MinimumCardinality";
        public static string MaximumCardinality => "MaximumCardinality";
        public static string SuggestUseAdditionalWidth => "SuggestUseAdditionalWidth";
        public static string SuggestUseAdditionalHeight => "SuggestUseAdditionalHeight";
        public static string Fullname => "Fullname";
    }
}
