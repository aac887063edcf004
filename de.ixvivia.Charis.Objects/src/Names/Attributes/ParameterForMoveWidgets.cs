// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for ParameterForMoveWidgets. FormViewWidgetReference holds a
    /// ParameterForMoveWidgets name that matches this class.
    /// </summary>
    public static class ParameterForMoveWidgets
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Entity => "Entity";
        /// <summary>
        /// The Available... and Selected... pairs, and SourceFormView beside TargetFormView, are
        /// independent strings. CopyWidgets is one more name, and nothing in this class ties it to
        /// the others.
        /// </summary>
        public static string AvailableFormViews => "AvailableFormViews";
        public static string TargetFormView => "TargetFormView";
        public static string SourceFormView => "SourceFormView";
        public static string AvailableFormViewWidgets => "AvailableFormViewWidgets";
        public static string SelectedFormViewWidgets => "SelectedFormViewWidgets";
        public static string CopyWidgets => "CopyWidgets";
    }
}
