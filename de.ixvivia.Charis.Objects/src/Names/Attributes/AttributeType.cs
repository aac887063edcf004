/*
 * Provides the attribute names for AttributeType as static strings equal to their property names.
 * Elsewhere in this namespace, Attribute declares a property with the same name as this class,
 * which hides the class inside Attribute.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AttributeType
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string CodeType { get; } = "CodeType";
        public static string DatabaseType { get; } = "DatabaseType";
        public static string LegacyLoid { get; } = "LegacyLoid";
        public static string Comment { get; } = "Comment";
        public static string DefaultFormatString { get; } = "DefaultFormatString";
        public static string DefaultColumnWidth { get; } = "DefaultColumnWidth";
        public static string DefaultLazyLoading { get; } = "DefaultLazyLoading";
        /// <summary>
        /// WidgetTypes and SelectedWidgetType are separate names. Each is a plain string with no
        /// link to the other in this class.
        /// </summary>
        public static string WidgetTypes { get; } = "WidgetTypes";
        public static string SelectedWidgetType { get; } = "SelectedWidgetType";
    }
}
