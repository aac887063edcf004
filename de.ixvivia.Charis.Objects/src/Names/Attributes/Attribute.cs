/*
 * Gathers the attribute names for Attribute as static strings, each identical to its property
 * name. The text "Id", "Name", "Comment" and other shared names also appears in sibling classes,
 * so a value alone does not show which class it came from. Reading a property costs a static
 * getter call, and the first access runs the type's initializer, which sets every string here.
 * Because each value equals the property name, nameof on the same property gives the same result.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// A file that imports both System and this namespace sees two types named Attribute, and the
    /// bare name is ambiguous there. Inside this namespace, this class takes precedence.
    /// </summary>
    public static class Attribute
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        /// <summary>
        /// Within this class, Entity refers to this property, not the sibling Entity class.
        /// </summary>
        public static string Entity { get; } = "Entity";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        /// <summary>
        /// Within this class, AttributeType refers to this property, so the sibling AttributeType
        /// class must be qualified here.
        /// </summary>
        public static string AttributeType { get; } = "AttributeType";
        public static string FormatString { get; } = "FormatString";
        public static string Comment { get; } = "Comment";
        public static string MinimumCardinality { get; } = "MinimumCardinality";
        public static string MaximumCardinality { get; } = "MaximumCardinality";
        public static string IsReference { get; } = "IsReference";
        public static string ReferencedEntity { get; } = "ReferencedEntity";
        public static string InverseAttribute { get; } = "InverseAttribute";
        public static string InverseAttributeTarget { get; } = "InverseAttributeTarget";
        public static string AllowedValuesAttribute { get; } = "AllowedValuesAttribute";
        public static string SuggestedValuesAttribute { get; } = "SuggestedValuesAttribute";
        public static string RunCodeWhenChanged { get; } = "RunCodeWhenChanged";
        public static string RunCodeForValue { get; } = "RunCodeForValue";
        /// <summary>
        /// EmbedInExport and ExcludeFromExport, and their Enabled counterparts further down, are
        /// four separate keys. None is derived from another.
        /// </summary>
        public static string EmbedInExport { get; } = "EmbedInExport";
        public static string ExcludeFromExport { get; } = "ExcludeFromExport";
        public static string Hidden { get; } = "Hidden";
        public static string VisibilityCondition { get; } = "VisibilityCondition";
        public static string EnablingCondition { get; } = "EnablingCondition";
        public static string EditableCondition { get; } = "EditableCondition";
        public static string ErrorMessage { get; } = "ErrorMessage";
        public static string WarnMessage { get; } = "WarnMessage";
        public static string InfoMessage { get; } = "InfoMessage";
        public static string ForeColor { get; } = "ForeColor";
        public static string BackColor { get; } = "BackColor";
        public static string IsValid { get; } = "IsValid";
        public static string Transient { get; } = "Transient";
        public static string Inherited { get; } = "Inherited";
        public static string AllowedInverseAttributes { get; } = "AllowedInverseAttributes";
        /// <summary>
        /// These AllowedValuesFor names are long literals that must match exactly, case included.
        /// Referencing the property instead of retyping the text avoids a silent mismatch.
        /// </summary>
        public static string AllowedValuesForAllowedValuesAttribute { get; } = "AllowedValuesForAllowedValuesAttribute";
        public static string AllowedValuesForSuggestedValuesAttribute { get; } = "AllowedValuesForSuggestedValuesAttribute";
        public static string AllowedValuesForInverseAttributeTarget { get; } = "AllowedValuesForInverseAttributeTarget";
        public static string AllowedValuesForBooleanAttributes { get; } = "AllowedValuesForBooleanAttributes";
        public static string AllowedValuesForStringAttributes { get; } = "AllowedValuesForStringAttributes";
        public static string EmbedInExportEnabled { get; } = "EmbedInExportEnabled";
        public static string ExcludeFromExportEnabled { get; } = "ExcludeFromExportEnabled";
        public static string UseLazyLoading { get; } = "UseLazyLoading";
        public static string CanHaveSuggestedValues { get; } = "CanHaveSuggestedValues";
        public static string Implementation { get; } = "Implementation";
        /// <summary>
        /// ObsoleteWarning, ObsoleteError, IsObsolete and ObsoleteMessage are independent strings,
        /// and no code here links them.
        /// </summary>
        public static string ObsoleteWarning { get; } = "ObsoleteWarning";
        public static string ObsoleteError { get; } = "ObsoleteError";
        public static string IsObsolete { get; } = "IsObsolete";
        public static string ObsoleteMessage { get; } = "ObsoleteMessage";
        public static string MultiValued { get; } = "MultiValued";
        public static string LanguageSpecific { get; } = "LanguageSpecific";
        public static string SuggestedGroups { get; } = "SuggestedGroups";
        public static string Group { get; } = "Group";
        public static string ErrorMessageForTechnicalName { get; } = "ErrorMessageForTechnicalName";
        public static string WarnMessageForAttributeType { get; } = "WarnMessageForAttributeType";
        /// <summary>
        /// EnforceUniqueValues and EnforceUniqueValuesEnabled are distinct keys. A lookup for one
        /// never matches the other under exact comparison.
        /// </summary>
        public static string EnforceUniqueValues { get; } = "EnforceUniqueValues";
        public static string EnforceUniqueValuesEnabled { get; } = "EnforceUniqueValuesEnabled";
    }
}
