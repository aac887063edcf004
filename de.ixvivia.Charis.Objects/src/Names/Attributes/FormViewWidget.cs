// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Static table of attribute-name strings for FormViewWidget. Each member is a getter-only
    /// property whose expression body returns a literal spelled exactly like the property, so
    /// callers get compile-time checked names instead of loose strings. Lookups of this kind
    /// compare the string with an attribute's TechnicalName through Equals, which is
    /// case-sensitive; AddPropertyPrivilegeRefToUserPrivilege does this with UserPrivilege.
    /// Changing a literal therefore changes which attribute is found. Renaming only the property
    /// does not.
    /// </summary>
    public static class FormViewWidget
    {
        /// <summary>
        /// Id, Loid, CreatedOn, UpdatedOn and SortKey open every class in this namespace, in this
        /// order, so these five names are shared by all the entities listed here.
        /// </summary>
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string FormView => "FormView";
        public static string Entity => "Entity";
        public static string Attribute => "Attribute";
        public static string AttributeType => "AttributeType";
        public static string WidgetType => "WidgetType";
        public static string ReferencedEntity => "ReferencedEntity";
        public static string FormatString => "FormatString";
        /// <summary>
        /// Name and Name_de are separate attribute names. The suffixed string is its own literal
        /// and is not built from Name at run time.
        /// </summary>
        public static string Name => "Name";
        public static string Name_de => "Name_de";
        public static string LabelOnTop => "LabelOnTop";
        public static string LabelAsTab => "LabelAsTab";
        public static string Comment => "Comment";
        public static string Width => "Width";
        public static string UseAdditionalWidth => "UseAdditionalWidth";
        public static string Height => "Height";
        public static string UseAdditionalHeight => "UseAdditionalHeight";
        public static string Rows => "Rows";
        public static string AdjacentToPredecessor => "AdjacentToPredecessor";
        public static string TableView => "TableView";
        public static string AttributeForFocusedRow => "AttributeForFocusedRow";
        public static string AttributeForFilteredList => "AttributeForFilteredList";
        public static string AllowedDetailsFormViews => "AllowedDetailsFormViews";
        public static string DetailsFormView => "DetailsFormView";
        public static string AllowedEmbeddedFormViews => "AllowedEmbeddedFormViews";
        public static string EmbeddedFormView => "EmbeddedFormView";
        public static string NameForSingular => "NameForSingular";
        public static string Mandatory => "Mandatory";
        public static string ReadOnly => "ReadOnly";
        public static string ValueInvisible => "ValueInvisible";
        public static string WidgetClass => "WidgetClass";
        public static string DisplayValue => "DisplayValue";
        public static string RunCodeWhenActivated => "RunCodeWhenActivated";
        public static string ViewBehaviors => "ViewBehaviors";
        public static string Behaviors => "Behaviors";
        public static string DefaultViewBehavior => "DefaultViewBehavior";
        public static string DefaultBehavior => "DefaultBehavior";
        public static string TargetAttribute => "TargetAttribute";
        public static string AllowedTargetValues => "AllowedTargetValues";
        /// <summary>
        /// Each Is...Enabled string pairs by spelling with another attribute, such as IsRowsEnabled
        /// with Rows. The pairing lives only in the names, and nothing in this class links them.
        /// </summary>
        public static string IsFormatStringEnabled => "IsFormatStringEnabled";
        public static string IsRowsEnabled => "IsRowsEnabled";
        public static string IsTableViewEnabled => "IsTableViewEnabled";
        public static string IsDetailsFormViewEnabled => "IsDetailsFormViewEnabled";
        public static string IsEmbeddedFormViewEnabled => "IsEmbeddedFormViewEnabled";
        public static string IsTargetAttributeEnabled => "IsTargetAttributeEnabled";
        public static string AllowedWidgetTypes => "AllowedWidgetTypes";
        /// <summary>
        /// Each AllowedValuesFor... name is another attribute's name with a prefix, for example
        /// AllowedValuesForTargetAttribute for TargetAttribute. Renaming either string breaks that
        /// spelling link.
        /// </summary>
        public static string AllowedValuesForAttributeForFocusedRow => "AllowedValuesForAttributeForFocusedRow";
        public static string AllowedValuesForAttributeForFilteredList => "AllowedValuesForAttributeForFilteredList";
        public static string AllowedValuesForTargetAttribute => "AllowedValuesForTargetAttribute";
        public static string AllowedValuesForAllowedTargetValues => "AllowedValuesForAllowedTargetValues";
        public static string AvailableTableViews => "AvailableTableViews";
        public static string ForeColor => "ForeColor";
        public static string BackColor => "BackColor";
        /// <summary>
        /// Unlike the Is...Enabled names above, these pairs use an Enabled suffix. Which member of
        /// a pair comes first differs from pair to pair, and declaration order has no effect.
        /// </summary>
        public static string NoBorderEnabled => "NoBorderEnabled";
        public static string NoBorder => "NoBorder";
        public static string FilterByContains => "FilterByContains";
        public static string FilterByContainsEnabled => "FilterByContainsEnabled";
        public static string NoTrim => "NoTrim";
        public static string NoTrimEnabled => "NoTrimEnabled";
        public static string PeriodicallyUpdateValue => "PeriodicallyUpdateValue";
        public static string AutomaticallyCommitValue => "AutomaticallyCommitValue";
        public static string FontName => "FontName";
        public static string FontSize => "FontSize";
        public static string IsFontNameEnabled => "IsFontNameEnabled";
        public static string IsFontSizeEnabled => "IsFontSizeEnabled";
        /// <summary>
        /// The Selected... names are separate strings from Behaviors, ViewBehaviors,
        /// DefaultBehavior and DefaultViewBehavior. None is computed from another.
        /// </summary>
        public static string SelectedBehavior => "SelectedBehavior";
        public static string SelectedViewBehavior => "SelectedViewBehavior";
    }
}
