/*
 * Gathers the attribute names for Entity as static strings identical to their property names, with
 * the five common names first. Some text, such as "HtmlTemplate", "TableViews" and
 * "SelectedTableView", also appears in other classes here, so equal strings may come from
 * different classes. Being get-only properties, the values cannot be reassigned after the type
 * initializes.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// C# forbids a member with the same name as its enclosing type, so this class cannot declare
    /// an Entity property.
    /// </summary>
    public static class Entity
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string NameForPlural { get; } = "NameForPlural";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string DatabaseTableName { get; } = "DatabaseTableName";
        public static string Comment { get; } = "Comment";
        public static string ModelData { get; } = "ModelData";
        public static string CopyModelData { get; } = "CopyModelData";
        /// <summary>
        /// This value uses uppercase "LOID", unlike the "Loid" spelling of the Loid property. Under
        /// exact comparison the two casings differ.
        /// </summary>
        public static string ReferencedByLOID { get; } = "ReferencedByLOID";
        public static string Hidden { get; } = "Hidden";
        public static string Attributes { get; } = "Attributes";
        /// <summary>
        /// Attributes and FilteredAttributes, along with the matching Behaviors and
        /// FilteredBehaviors names, are separate keys. Each filtered name is its own literal, not
        /// computed from the base name.
        /// </summary>
        public static string FilteredAttributes { get; } = "FilteredAttributes";
        public static string IdentifyingAttribute { get; } = "IdentifyingAttribute";
        public static string AttributeSearchString { get; } = "AttributeSearchString";
        public static string FilteredAttributesDisplayString { get; } = "FilteredAttributesDisplayString";
        public static string Behaviors { get; } = "Behaviors";
        public static string FilteredBehaviors { get; } = "FilteredBehaviors";
        public static string BehaviorSearchString { get; } = "BehaviorSearchString";
        public static string IncludeBehaviorsWithImplementation { get; } = "IncludeBehaviorsWithImplementation";
        public static string FilteredBehaviorsDisplayString { get; } = "FilteredBehaviorsDisplayString";
        public static string FormViews { get; } = "FormViews";
        public static string TableViews { get; } = "TableViews";
        public static string ForeColor { get; } = "ForeColor";
        public static string BackColor { get; } = "BackColor";
        public static string AllowedValuesForIdentifyingAttribute { get; } = "AllowedValuesForIdentifyingAttribute";
        public static string SuperClass { get; } = "SuperClass";
        public static string LegacyLoid { get; } = "LegacyLoid";
        public static string DocumentTemplates { get; } = "DocumentTemplates";
        /// <summary>
        /// "HtmlTemplate" has the same text as DocumentTemplate.HtmlTemplate, so the string alone
        /// does not show which class supplied it.
        /// </summary>
        public static string HtmlTemplate { get; } = "HtmlTemplate";
        public static string ErrorMessageForTechnicalName { get; } = "ErrorMessageForTechnicalName";
        public static string SelectedFormView { get; } = "SelectedFormView";
        public static string SelectedTableView { get; } = "SelectedTableView";
        public static string SelectedAttribute { get; } = "SelectedAttribute";
        public static string SelectedBehavior { get; } = "SelectedBehavior";
    }
}
