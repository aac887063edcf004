// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for FormViewWidgetReference. Its two extra names,
    /// ParameterForMoveWidgets and FormViewWidget, are spelled the same as the classes that hold
    /// those entities' own attribute names.
    /// </summary>
    public static class FormViewWidgetReference
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string ParameterForMoveWidgets => "ParameterForMoveWidgets";
        public static string FormViewWidget => "FormViewWidget";
    }
}
