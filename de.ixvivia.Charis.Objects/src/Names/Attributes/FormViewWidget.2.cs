using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class FormViewWidget
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    /// <summary>
    /// Inside this class the bare names FormView, Entity, Attribute and AttributeType resolve to
    /// these properties, hiding the sibling classes and System.Attribute; reaching those types from
    /// here needs a qualified name.
    /// </summary>
    public static String FormView { get { return "FormView"; } }
    public static String Entity { get { return "Entity"; } }
    public static String Attribute { get { return "Attribute"; } }
    public static String AttributeType { get { return "AttributeType"; } }
    public static String WidgetType { get { return "WidgetType"; } }
    public static String ReferencedEntity { get { return "ReferencedEntity"; } }
    public static String FormatString { get { return "FormatString"; } }
    /// <summary>
    /// The key keeps its underscore and suffix as written, "Name_en", and is distinct from the Name
    /// key below.
    /// </summary>
    public static String Name_en { get { return "Name_en"; } }
    public static String Name { get { return "Name"; } }
    public static String LabelOnTop { get { return "LabelOnTop"; } }
    public static String LabelAsTab { get { return "LabelAsTab"; } }
    public static String Comment { get { return "Comment"; } }
    public static String Width { get { return "Width"; } }
    public static String UseAdditionalWidth { get { return "UseAdditionalWidth"; } }
    public static String Height { get { return "Height"; } }
    public static String UseAdditionalHeight { get { return "UseAdditionalHeight"; } }
    public static String Rows { get { return "Rows"; } }
    public static String AdjacentToPredecessor { get { return "AdjacentToPredecessor"; } }
    /// <summary>
    /// TableView is singular here, unlike the TableViews key on Entity and
    /// AdministrationOfTableViews; ordinal comparison treats them as different strings.
    /// </summary>
    public static String TableView { get { return "TableView"; } }
    public static String AttributeForFocusedRow { get { return "AttributeForFocusedRow"; } }
    public static String AttributeForFilteredList { get { return "AttributeForFilteredList"; } }
    /// <summary>
    /// Each Allowed key and its counterpart, for example AllowedDetailsFormViews and
    /// DetailsFormView, are separate literals with no link between them in this class.
    /// </summary>
    public static String AllowedDetailsFormViews { get { return "AllowedDetailsFormViews"; } }
    public static String DetailsFormView { get { return "DetailsFormView"; } }
    public static String AllowedEmbeddedFormViews { get { return "AllowedEmbeddedFormViews"; } }
    public static String EmbeddedFormView { get { return "EmbeddedFormView"; } }
    public static String NameForSingular { get { return "NameForSingular"; } }
    public static String Mandatory { get { return "Mandatory"; } }
    public static String ReadOnly { get { return "ReadOnly"; } }
    public static String ValueInvisible { get { return "ValueInvisible"; } }
    public static String WidgetClass { get { return "WidgetClass"; } }
    public static String DisplayValue { get { return "DisplayValue"; } }
    public static String RunCodeWhenActivated { get { return "RunCodeWhenActivated"; } }
    /// <summary>
    /// ViewBehaviors and Behaviors return the same texts as the FormView keys of those names, since
    /// they are equal interned literals.
    /// </summary>
    public static String ViewBehaviors { get { return "ViewBehaviors"; } }
    public static String Behaviors { get { return "Behaviors"; } }
    public static String DefaultViewBehavior { get { return "DefaultViewBehavior"; } }
    public static String DefaultBehavior { get { return "DefaultBehavior"; } }
    public static String TargetAttribute { get { return "TargetAttribute"; } }
    public static String AllowedTargetValues { get { return "AllowedTargetValues"; } }
    /// <summary>
    /// The Is...Enabled keys carry the Is prefix, while NoBorderEnabled, FilterByContainsEnabled
    /// and NoTrimEnabled do not; a key built by applying one pattern to all names would not exist
    /// here.
    /// </summary>
    public static String IsFormatStringEnabled { get { return "IsFormatStringEnabled"; } }
    public static String IsRowsEnabled { get { return "IsRowsEnabled"; } }
    public static String IsTableViewEnabled { get { return "IsTableViewEnabled"; } }
    public static String IsDetailsFormViewEnabled { get { return "IsDetailsFormViewEnabled"; } }
    public static String IsEmbeddedFormViewEnabled { get { return "IsEmbeddedFormViewEnabled"; } }
    public static String IsTargetAttributeEnabled { get { return "IsTargetAttributeEnabled"; } }
    public static String AllowedWidgetTypes { get { return "AllowedWidgetTypes"; } }
    /// <summary>
    /// The AllowedValuesFor keys spell their targets out in full;
    /// AllowedValuesForAllowedTargetValues is a literal of its own and is not composed from
    /// AllowedTargetValues.
    /// </summary>
    public static String AllowedValuesForAttributeForFocusedRow { get { return "AllowedValuesForAttributeForFocusedRow"; } }
    public static String AllowedValuesForAttributeForFilteredList { get { return "AllowedValuesForAttributeForFilteredList"; } }
    public static String AllowedValuesForTargetAttribute { get { return "AllowedValuesForTargetAttribute"; } }
    public static String AllowedValuesForAllowedTargetValues { get { return "AllowedValuesForAllowedTargetValues"; } }
    public static String AvailableTableViews { get { return "AvailableTableViews"; } }
    public static String ForeColor { get { return "ForeColor"; } }
    public static String BackColor { get { return "BackColor"; } }
    /// <summary>
    /// NoBorderEnabled is declared before NoBorder, while FilterByContains precedes its Enabled
    /// key; declaration order has no effect on the values.
    /// </summary>
    public static String NoBorderEnabled { get { return "NoBorderEnabled"; } }
    public static String NoBorder { get { return "NoBorder"; } }
    public static String FilterByContains { get { return "FilterByContains"; } }
    public static String FilterByContainsEnabled { get { return "FilterByContainsEnabled"; } }
    public static String NoTrim { get { return "NoTrim"; } }
    public static String NoTrimEnabled { get { return "NoTrimEnabled"; } }
    public static String PeriodicallyUpdateValue { get { return "PeriodicallyUpdateValue"; } }
    public static String AutomaticallyCommitValue { get { return "AutomaticallyCommitValue"; } }
    /// <summary>
    /// FontName and FontSize return names only; the class stores no font or size value.
    /// </summary>
    public static String FontName { get { return "FontName"; } }
    public static String FontSize { get { return "FontSize"; } }
    public static String IsFontNameEnabled { get { return "IsFontNameEnabled"; } }
    public static String IsFontSizeEnabled { get { return "IsFontSizeEnabled"; } }
}
