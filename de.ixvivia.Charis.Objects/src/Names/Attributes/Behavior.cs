/*
 * Collects the attribute names for Behavior as read-only strings matching their property names
 * exactly. Its leading five names repeat those of every sibling class here. The rest are specific
 * to Behavior, several coming in base and Enabled pairs that remain independent strings. Because
 * the members are properties, changing a value here changes it for every caller without
 * recompiling them.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class Behavior
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        /// <summary>
        /// Inside this class, Entity and FormView bind to these properties and hide the sibling
        /// classes of the same names.
        /// </summary>
        public static string Entity { get; } = "Entity";
        public static string FormView { get; } = "FormView";
        public static string AdditionalFormView { get; } = "AdditionalFormView";
        public static string AutoStartFormView { get; } = "AutoStartFormView";
        public static string FormViewWidget { get; } = "FormViewWidget";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string ConfirmationQuestion { get; } = "ConfirmationQuestion";
        public static string Comment { get; } = "Comment";
        public static string KeyboardShortcut { get; } = "KeyboardShortcut";
        public static string ImageIndex { get; } = "ImageIndex";
        public static string Image { get; } = "Image";
        public static string Implementation { get; } = "Implementation";
        public static string RequiresValidity { get; } = "RequiresValidity";
        public static string AlignRight { get; } = "AlignRight";
        public static string ParameterEntity { get; } = "ParameterEntity";
        public static string RunCodeForInitParameter { get; } = "RunCodeForInitParameter";
        public static string ParameterFormView { get; } = "ParameterFormView";
        public static string Inherited { get; } = "Inherited";
        public static string PreferredCaption { get; } = "PreferredCaption";
        public static string ShowCaption { get; } = "ShowCaption";
        public static string VisibilityCondition { get; } = "VisibilityCondition";
        public static string EnablingCondition { get; } = "EnablingCondition";
        public static string AllowedValuesForBooleanAttributes { get; } = "AllowedValuesForBooleanAttributes";
        /// <summary>
        /// ParameterFormViewEnabled and RunCodeForInitParameterEnabled are standalone keys. They
        /// are not formed from ParameterFormView or RunCodeForInitParameter at run time.
        /// </summary>
        public static string ParameterFormViewEnabled { get; } = "ParameterFormViewEnabled";
        public static string RunCodeForInitParameterEnabled { get; } = "RunCodeForInitParameterEnabled";
        public static string AllowedTargetObjectAttributes { get; } = "AllowedTargetObjectAttributes";
        public static string TargetObjectAttribute { get; } = "TargetObjectAttribute";
        /// <summary>
        /// AutomaticallyGenerateImplementation, CustomImplementation and Implementation are three
        /// distinct keys, and none is derived from another.
        /// </summary>
        public static string AutomaticallyGenerateImplementation { get; } = "AutomaticallyGenerateImplementation";
        public static string CustomImplementation { get; } = "CustomImplementation";
    }
}
