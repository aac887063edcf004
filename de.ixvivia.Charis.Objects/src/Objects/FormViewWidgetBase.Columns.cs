/*
 * Holds the static column metadata for the FormViewWidget table, the columns that the class maps
 * to its underlying database table. The lists name the table columns, the composition properties
 * kept apart from them, and the attribute that identifies a widget by value.
 */
namespace de.ixvivia.Charis.Objects.Objects;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;

public abstract partial class FormViewWidgetBase: Abstract.Object
{

    // columns of this class mapping to underlying database table

    public static readonly string TableName = "FormViewWidget";

    /// <summary>
    /// ColumnNames and AllColumnNames hold the same names in the same order. A column added to one
    /// list has to be added to the other as well.
    /// </summary>
    public static readonly string[] ColumnNames = [
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "Attribute", "AttributeType", "WidgetType", "ReferencedEntity", "FormatString", "Name", "Name_de", "LabelOnTop", "LabelAsTab", "Comment", "Width", "UseAdditionalWidth", "Height", "UseAdditionalHeight", "Rows", "AdjacentToPredecessor", "TableView", "AttributeForFocusedRow", "AttributeForFilteredList", "DetailsFormView", "EmbeddedFormView", "NameForSingular", "Mandatory", "ReadOnly", "ValueInvisible", "WidgetClass", "DisplayValue", "RunCodeWhenActivated", "DefaultViewBehavior", "DefaultBehavior", "TargetAttribute", "AllowedTargetValues", "ForeColor", "BackColor", "NoBorderEnabled", "NoBorder", "FilterByContains", "FilterByContainsEnabled", "NoTrim", "NoTrimEnabled", "PeriodicallyUpdateValue", "AutomaticallyCommitValue", "FontName", "FontSize", "IsFontNameEnabled", "IsFontSizeEnabled"
    ];

    public static readonly string[] AllColumnNames = [
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "Attribute", "AttributeType", "WidgetType", "ReferencedEntity", "FormatString", "Name", "Name_de", "LabelOnTop", "LabelAsTab", "Comment", "Width", "UseAdditionalWidth", "Height", "UseAdditionalHeight", "Rows", "AdjacentToPredecessor", "TableView", "AttributeForFocusedRow", "AttributeForFilteredList", "DetailsFormView", "EmbeddedFormView", "NameForSingular", "Mandatory", "ReadOnly", "ValueInvisible", "WidgetClass", "DisplayValue", "RunCodeWhenActivated", "DefaultViewBehavior", "DefaultBehavior", "TargetAttribute", "AllowedTargetValues", "ForeColor", "BackColor", "NoBorderEnabled", "NoBorder", "FilterByContains", "FilterByContainsEnabled", "NoTrim", "NoTrimEnabled", "PeriodicallyUpdateValue", "AutomaticallyCommitValue", "FontName", "FontSize", "IsFontNameEnabled", "IsFontSizeEnabled"
    ];

    /// <summary>
    /// ViewBehaviors and Behaviors are not among the column names. They are composition properties,
    /// not columns of this table.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [
        "ViewBehaviors", "Behaviors"
    ];

    /// <summary>
    /// The same column name, DisplayValue, is what FormViewWidgetReferenceBase.UpdateFromXml falls
    /// back on when it cannot find a FormViewWidget by its Loid.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "DisplayValue";

}
