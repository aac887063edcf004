using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

using CsvHelper.Configuration.Attributes;

/// <summary>
/// Table of form view widgets
/// </summary>
public class FormViewWidget
{
    /// <summary>
    /// ID
    /// </summary>
    [NameAttribute("ID")]
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    /// <summary>
    /// LOID
    /// </summary>
    [NameAttribute("LOID")]
    [JsonPropertyName("loid")]
    public Guid? Loid { get; set; }

    /// <summary>
    /// created on
    /// </summary>
    [NameAttribute("created on")]
    [JsonPropertyName("createdOn")]
    public DateTime? CreatedOn { get; set; }

    /// <summary>
    /// updated on
    /// </summary>
    [NameAttribute("updated on")]
    [JsonPropertyName("updatedOn")]
    public DateTime? UpdatedOn { get; set; }

    /// <summary>
    /// sort key
    /// </summary>
    [NameAttribute("sort key")]
    [JsonPropertyName("sortKey")]
    public int? SortKey { get; set; }

    /// <summary>
    /// form view
    /// </summary>
    [NameAttribute("form view")]
    [JsonPropertyName("formView")]
    public Guid? FormView { get; set; }
    
    /// <summary>
    /// entity
    /// </summary>
    [NameAttribute("entity")]
    [JsonPropertyName("entity")]
    public Guid? Entity { get; set; }

    /// <summary>
    /// attribute
    /// </summary>
    [NameAttribute("attribute")]
    [JsonPropertyName("attribute")]
    public Guid? Attribute { get; set; }

    /// <summary>
    /// attribute type
    /// </summary>
    [NameAttribute("attribute type")]
    [JsonPropertyName("attributeType")]
    public Guid? AttributeType { get; set; }

    /// <summary>
    /// widget type
    /// </summary>
    [NameAttribute("widget type")]
    [JsonPropertyName("widgetType")]
    public Guid? WidgetType { get; set; }

    /// <summary>
    /// referenced entity
    /// </summary>
    [NameAttribute("referenced entity")]
    [JsonPropertyName("referencedEntity")]
    public Guid? ReferencedEntity { get; set; }

    /// <summary>
    /// format string
    /// </summary>
    [NameAttribute("format string")]
    [JsonPropertyName("formatString")]
    public string? FormatString { get; set; }

    /// <summary>
    /// name
    /// </summary>
    [NameAttribute("name")]
    [JsonPropertyName("name")]
    public string? Name { get; set; }

    /// <summary>
    /// name_de
    /// </summary>
    [NameAttribute("name_de")]
    [JsonPropertyName("name_de")]
    public string? Name_de { get; set; }

    /// <summary>
    /// label on top
    /// </summary>
    [NameAttribute("label on top")]
    [JsonPropertyName("labelOnTop")]
    public bool? LabelOnTop { get; set; }

    /// <summary>
    /// label as tab
    /// </summary>
    [NameAttribute("label as tab")]
    [JsonPropertyName("labelAsTab")]
    public bool? LabelAsTab { get; set; }

    /// <summary>
    /// comment
    /// </summary>
    [NameAttribute("comment")]
    [JsonPropertyName("comment")]
    public string? Comment { get; set; }

    /// <summary>
    /// width
    /// </summary>
    [NameAttribute("width")]
    [JsonPropertyName("width")]
    public int? Width { get; set; }

    /// <summary>
    /// use additional width
    /// </summary>
    [NameAttribute("use additional width")]
    [JsonPropertyName("useAdditionalWidth")]
    public bool? UseAdditionalWidth { get; set; }

    /// <summary>
    /// height
    /// </summary>
    [NameAttribute("height")]
    [JsonPropertyName("height")]
    public int? Height { get; set; }

    /// <summary>
    /// use additional height
    /// </summary>
    [NameAttribute("use additional height")]
    [JsonPropertyName("useAdditionalHeight")]
    public bool? UseAdditionalHeight { get; set; }

    /// <summary>
    /// rows
    /// </summary>
    [NameAttribute("rows")]
    [JsonPropertyName("rows")]
    public int? Rows { get; set; }

    /// <summary>
    /// adjacent to predecessor
    /// </summary>
    [NameAttribute("adjacent to predecessor")]
    [JsonPropertyName("adjacentToPredecessor")]
    public bool? AdjacentToPredecessor { get; set; }

    /// <summary>
    /// table view
    /// </summary>
    [NameAttribute("table view")]
    [JsonPropertyName("tableView")]
    public Guid? TableView { get; set; }

    /// <summary>
    /// attribute for focused row
    /// </summary>
    [NameAttribute("attribute for focused row")]
    [JsonPropertyName("attributeForFocusedRow")]
    public Guid? AttributeForFocusedRow { get; set; }

    /// <summary>
    /// attribute for filtered list
    /// </summary>
    [NameAttribute("attribute for filtered list")]
    [JsonPropertyName("attributeForFilteredList")]
    public Guid? AttributeForFilteredList { get; set; }

    /// <summary>
    /// allowed details form views
    /// </summary>
    [NameAttribute("allowed details form views")]
    [JsonPropertyName("allowedDetailsFormViews")]
    public IList<Guid>? AllowedDetailsFormViews { get; set; }

    /// <summary>
    /// details form view
    /// </summary>
    [NameAttribute("details form view")]
    [JsonPropertyName("detailsFormView")]
    public Guid? DetailsFormView { get; set; }

    /// <summary>
    /// allowed embedded form views
    /// </summary>
    [NameAttribute("allowed embedded form views")]
    [JsonPropertyName("allowedEmbeddedFormViews")]
    public IList<Guid>? AllowedEmbeddedFormViews { get; set; }

    /// <summary>
    /// embedded form view
    /// </summary>
    [NameAttribute("embedded form view")]
    [JsonPropertyName("embeddedFormView")]
    public Guid? EmbeddedFormView { get; set; }

    /// <summary>
    /// name for singular
    /// </summary>
    [NameAttribute("name for singular")]
    [JsonPropertyName("nameForSingular")]
    public string? NameForSingular { get; set; }

    /// <summary>
    /// mandatory
    /// </summary>
    [NameAttribute("mandatory")]
    [JsonPropertyName("mandatory")]
    public bool? Mandatory { get; set; }

    /// <summary>
    /// read-only
    /// </summary>
    [NameAttribute("read-only")]
    [JsonPropertyName("readOnly")]
    public bool? ReadOnly { get; set; }

    /// <summary>
    /// value invisible
    /// </summary>
    [NameAttribute("value invisible")]
    [JsonPropertyName("valueInvisible")]
    public bool? ValueInvisible { get; set; }

    /// <summary>
    /// widget class
    /// </summary>
    [NameAttribute("widget class")]
    [JsonPropertyName("widgetClass")]
    public string? WidgetClass { get; set; }

    /// <summary>
    /// display value
    /// </summary>
    [NameAttribute("display value")]
    [JsonPropertyName("displayValue")]
    public string? DisplayValue { get; set; }

    /// <summary>
    /// run code when activated
    /// </summary>
    [NameAttribute("run code when activated")]
    [JsonPropertyName("runCodeWhenActivated")]
    public bool? RunCodeWhenActivated { get; set; }

    /// <summary>
    /// view behaviors
    /// </summary>
    [NameAttribute("view behaviors")]
    [JsonPropertyName("viewBehaviors")]
    public IList<Guid>? ViewBehaviors { get; set; }

    /// <summary>
    /// behaviors
    /// </summary>
    [NameAttribute("behaviors")]
    [JsonPropertyName("behaviors")]
    [Obsolete("replaced by attribute using \"view behavior\"")]
    public IList<Guid>? Behaviors { get; set; }

    /// <summary>
    /// default view behavior
    /// </summary>
    [NameAttribute("default view behavior")]
    [JsonPropertyName("defaultViewBehavior")]
    public Guid? DefaultViewBehavior { get; set; }

    /// <summary>
    /// default behavior
    /// </summary>
    [NameAttribute("default behavior")]
    [JsonPropertyName("defaultBehavior")]
    [Obsolete("This property is obsolete.")]
    public Guid? DefaultBehavior { get; set; }

    /// <summary>
    /// target attribute
    /// </summary>
    [NameAttribute("target attribute")]
    [JsonPropertyName("targetAttribute")]
    public Guid? TargetAttribute { get; set; }

    /// <summary>
    /// allowed target values
    /// </summary>
    [NameAttribute("allowed target values")]
    [JsonPropertyName("allowedTargetValues")]
    public Guid? AllowedTargetValues { get; set; }

    /// <summary>
    /// is format string enabled
    /// </summary>
    [NameAttribute("is format string enabled")]
    [JsonPropertyName("isFormatStringEnabled")]
    public bool? IsFormatStringEnabled { get; set; }

    /// <summary>
    /// is rows enabled
    /// </summary>
    [NameAttribute("is rows enabled")]
    [JsonPropertyName("isRowsEnabled")]
    public bool? IsRowsEnabled { get; set; }

    /// <summary>
    /// is table view enabled
    /// </summary>
    [NameAttribute("is table view enabled")]
    [JsonPropertyName("isTableViewEnabled")]
    public bool? IsTableViewEnabled { get; set; }

    /// <summary>
    /// is details form view enabled
    /// </summary>
    [NameAttribute("is details form view enabled")]
    [JsonPropertyName("isDetailsFormViewEnabled")]
    public bool? IsDetailsFormViewEnabled { get; set; }

    /// <summary>
    /// is embedded form view enabled
    /// </summary>
    [NameAttribute("is embedded form view enabled")]
    [JsonPropertyName("isEmbeddedFormViewEnabled")]
    public bool? IsEmbeddedFormViewEnabled { get; set; }

    /// <summary>
    /// is target attribute enabled
    /// </summary>
    [NameAttribute("is target attribute enabled")]
    [JsonPropertyName("isTargetAttributeEnabled")]
    public bool? IsTargetAttributeEnabled { get; set; }

    /// <summary>
    /// allowed widget types
    /// </summary>
    [NameAttribute("allowed widget types")]
    [JsonPropertyName("allowedWidgetTypes")]
    public IList<Guid>? AllowedWidgetTypes { get; set; }

    /// <summary>
    /// allowed values for attribute for focused row
    /// </summary>
    [NameAttribute("allowed values for attribute for focused row")]
    [JsonPropertyName("allowedValuesForAttributeForFocusedRow")]
    public IList<Guid>? AllowedValuesForAttributeForFocusedRow { get; set; }

    /// <summary>
    /// allowed values for attribute for filtered list
    /// </summary>
    [NameAttribute("allowed values for attribute for filtered list")]
    [JsonPropertyName("allowedValuesForAttributeForFilteredList")]
    public IList<Guid>? AllowedValuesForAttributeForFilteredList { get; set; }

    /// <summary>
    /// allowed values for target attribute
    /// </summary>
    [NameAttribute("allowed values for target attribute")]
    [JsonPropertyName("allowedValuesForTargetAttribute")]
    public IList<Guid>? AllowedValuesForTargetAttribute { get; set; }

    /// <summary>
    /// allowed values for allowed target values
    /// </summary>
    [NameAttribute("allowed values for allowed target values")]
    [JsonPropertyName("allowedValuesForAllowedTargetValues")]
    public IList<Guid>? AllowedValuesForAllowedTargetValues { get; set; }

    /// <summary>
    /// available table views
    /// </summary>
    [NameAttribute("available table views")]
    [JsonPropertyName("availableTableViews")]
    public IList<Guid>? AvailableTableViews { get; set; }

    /// <summary>
    /// fore color
    /// </summary>
    [NameAttribute("fore color")]
    [JsonPropertyName("foreColor")]
    public string? ForeColor { get; set; }

    /// <summary>
    /// back color
    /// </summary>
    [NameAttribute("back color")]
    [JsonPropertyName("backColor")]
    public string? BackColor { get; set; }

    /// <summary>
    /// no border enabled
    /// </summary>
    [NameAttribute("no border enabled")]
    [JsonPropertyName("noBorderEnabled")]
    public bool? NoBorderEnabled { get; set; }

    /// <summary>
    /// no border
    /// </summary>
    [NameAttribute("no border")]
    [JsonPropertyName("noBorder")]
    public bool? NoBorder { get; set; }

    /// <summary>
    /// filter by contains
    /// </summary>
    [NameAttribute("filter by contains")]
    [JsonPropertyName("filterByContains")]
    public bool? FilterByContains { get; set; }

    /// <summary>
    /// filter by contains enabled
    /// </summary>
    [NameAttribute("filter by contains enabled")]
    [JsonPropertyName("filterByContainsEnabled")]
    public bool? FilterByContainsEnabled { get; set; }

    /// <summary>
    /// no trim
    /// </summary>
    [NameAttribute("no trim")]
    [JsonPropertyName("noTrim")]
    public bool? NoTrim { get; set; }

    /// <summary>
    /// no trim enabled
    /// </summary>
    [NameAttribute("no trim enabled")]
    [JsonPropertyName("noTrimEnabled")]
    public bool? NoTrimEnabled { get; set; }

    /// <summary>
    /// periodically update value
    /// </summary>
    [NameAttribute("periodically update value")]
    [JsonPropertyName("periodicallyUpdateValue")]
    public int? PeriodicallyUpdateValue { get; set; }

    /// <summary>
    /// automatically commit value
    /// </summary>
    [NameAttribute("automatically commit value")]
    [JsonPropertyName("automaticallyCommitValue")]
    public int? AutomaticallyCommitValue { get; set; }

    /// <summary>
    /// font name
    /// </summary>
    [NameAttribute("font name")]
    [JsonPropertyName("fontName")]
    public string? FontName { get; set; }

    /// <summary>
    /// font size
    /// </summary>
    [NameAttribute("font size")]
    [JsonPropertyName("fontSize")]
    public decimal? FontSize { get; set; }

    /// <summary>
    /// is font name enabled
    /// </summary>
    [NameAttribute("is font name enabled")]
    [JsonPropertyName("isFontNameEnabled")]
    public bool? IsFontNameEnabled { get; set; }

    /// <summary>
    /// is font size enabled
    /// </summary>
    [NameAttribute("is font size enabled")]
    [JsonPropertyName("isFontSizeEnabled")]
    public bool? IsFontSizeEnabled { get; set; }

    /// <summary>
    /// selected behavior
    /// </summary>
    [NameAttribute("selected behavior")]
    [JsonPropertyName("selectedBehavior")]
    public Guid? SelectedBehavior { get; set; }

    /// <summary>
    /// selected view behavior
    /// </summary>
    [NameAttribute("selected view behavior")]
    [JsonPropertyName("selectedViewBehavior")]
    public Guid? SelectedViewBehavior { get; set; }
}
