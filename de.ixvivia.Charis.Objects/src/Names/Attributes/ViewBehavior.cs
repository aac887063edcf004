// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for ViewBehavior: getter-only properties, each returning a literal
    /// equal to the property name.
    /// </summary>
    public static class ViewBehavior
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string FormView => "FormView";
        public static string AdditionalFormView => "AdditionalFormView";
        public static string AutoStartFormView => "AutoStartFormView";
        public static string FormViewWidget => "FormViewWidget";
        /// <summary>
        /// AllowedBehaviors, Behavior and AllowedValuesForBooleanAttributes are independent
        /// strings. FormViewWidget uses the same Allowed... prefix for its own names.
        /// </summary>
        public static string AllowedBehaviors => "AllowedBehaviors";
        public static string Behavior => "Behavior";
        public static string ConfirmationQuestion => "ConfirmationQuestion";
        public static string Comment => "Comment";
        public static string KeyboardShortcut => "KeyboardShortcut";
        public static string ImageIndex => "ImageIndex";
        public static string Image => "Image";
        public static string RequiresValidity => "RequiresValidity";
        public static string AlignRight => "AlignRight";
        public static string PreferredCaption => "PreferredCaption";
        public static string ShowCaption => "ShowCaption";
        public static string AllowedValuesForBooleanAttributes => "AllowedValuesForBooleanAttributes";
        /// <summary>
        /// VisibilityCondition and EnablingCondition are two separate names. Name is declared last,
        /// and declaration order has no effect on any string.
        /// </summary>
        public static string VisibilityCondition => "VisibilityCondition";
        public static string EnablingCondition => "EnablingCondition";
        public static string Name => "Name";
    }
}
