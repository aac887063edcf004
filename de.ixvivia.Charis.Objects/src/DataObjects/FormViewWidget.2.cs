/*
 * Describes one widget placed on a form view, as a CSV row bound header by header through
 * CsvHelper's Name attribute. Properties reference their form view, entity, attribute, widget
 * type, and table or embedded views by Guid. Many come in pairs: a setting with a matching "is ...
 * enabled" or "... enabled" flag, or a chosen Guid with a list of allowed Guids. Nothing in the
 * class ties a setting to its flag or a choice to its allowed list; every value is independent and
 * starts as null.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class FormViewWidget
    {
		[Name("ID")]
		public int? Id { get; set; } = null;

		[Name("LOID")]
		public Guid? Loid { get; set; } = null;

		[Name("created on")]
		public DateTime? CreatedOn { get; set; } = null;

		[Name("updated on")]
		public DateTime? UpdatedOn { get; set; } = null;

		[Name("sort key")]
		public int? SortKey { get; set; } = null;

		/// <summary>
		/// These Guid references hold identifiers only; resolving them to objects is left to the
		/// caller.
		/// </summary>
		[Name("form view")]
		public Guid? FormView { get; set; } = null;

		[Name("entity")]
		public Guid? Entity { get; set; } = null;

		[Name("attribute")]
		public Guid? Attribute { get; set; } = null;

		[Name("attribute type")]
		public Guid? AttributeType { get; set; } = null;

		[Name("widget type")]
		public Guid? WidgetType { get; set; } = null;

		[Name("referenced entity")]
		public Guid? ReferencedEntity { get; set; } = null;

		[Name("format string")]
		public string FormatString { get; set; } = null;

		[Name("name")]
		public string Name_en { get; set; } = null;

		[Name("name")]
		public string Name { get; set; } = null;

		[Name("label on top")]
		public bool? LabelOnTop { get; set; } = null;

		[Name("label as tab")]
		public bool? LabelAsTab { get; set; } = null;

		[Name("comment")]
		public string Comment { get; set; } = null;

		/// <summary>
		/// Width, height and rows are plain nullable ints with no range check, so zero or negative
		/// values pass through unchanged.
		/// </summary>
		[Name("width")]
		public int? Width { get; set; } = null;

		[Name("use additional width")]
		public bool? UseAdditionalWidth { get; set; } = null;

		[Name("height")]
		public int? Height { get; set; } = null;

		[Name("use additional height")]
		public bool? UseAdditionalHeight { get; set; } = null;

		[Name("rows")]
		public int? Rows { get; set; } = null;

		[Name("adjacent to predecessor")]
		public bool? AdjacentToPredecessor { get; set; } = null;

		[Name("table view")]
		public Guid? TableView { get; set; } = null;

		[Name("attribute for focused row")]
		public Guid? AttributeForFocusedRow { get; set; } = null;

		[Name("attribute for filtered list")]
		public Guid? AttributeForFilteredList { get; set; } = null;

		/// <summary>
		/// An allowed list and the single choice after it are separate columns; setting
		/// DetailsFormView does not check that it appears in AllowedDetailsFormViews.
		/// </summary>
		[Name("allowed details form views")]
		public IList<Guid> AllowedDetailsFormViews { get; set; } = null;

		[Name("details form view")]
		public Guid? DetailsFormView { get; set; } = null;

		[Name("allowed embedded form views")]
		public IList<Guid> AllowedEmbeddedFormViews { get; set; } = null;

		[Name("embedded form view")]
		public Guid? EmbeddedFormView { get; set; } = null;

		[Name("name for singular")]
		public string NameForSingular { get; set; } = null;

		[Name("mandatory")]
		public bool? Mandatory { get; set; } = null;

		[Name("read-only")]
		public bool? ReadOnly { get; set; } = null;

		[Name("value invisible")]
		public bool? ValueInvisible { get; set; } = null;

		[Name("widget class")]
		public string WidgetClass { get; set; } = null;

		[Name("display value")]
		public string DisplayValue { get; set; } = null;

		[Name("run code when activated")]
		public bool? RunCodeWhenActivated { get; set; } = null;

		[Name("view behaviors")]
		public IList<Guid> ViewBehaviors { get; set; } = null;

		/// <summary>
		/// Obsolete members stay mapped to their headers, so old files still fill them; the
		/// attribute only warns where code uses them.
		/// </summary>
		[Obsolete("replaced by attribute using \"view behavior\"")]
		[Name("behaviors")]
		public IList<Guid> Behaviors { get; set; } = null;

		[Name("default view behavior")]
		public Guid? DefaultViewBehavior { get; set; } = null;

		[Obsolete("This property is obsolete.")]
		[Name("default behavior")]
		public Guid? DefaultBehavior { get; set; } = null;

		[Name("target attribute")]
		public Guid? TargetAttribute { get; set; } = null;

		/// <summary>
		/// Holds one Guid, while the matching allowed-values column below is a list.
		/// </summary>
		[Name("allowed target values")]
		public Guid? AllowedTargetValues { get; set; } = null;

		/// <summary>
		/// The "is ... enabled" flags are stored apart from the settings they sit near; a false
		/// flag does not clear or hide the setting in this class.
		/// </summary>
		[Name("is format string enabled")]
		public bool? IsFormatStringEnabled { get; set; } = null;

		[Name("is rows enabled")]
		public bool? IsRowsEnabled { get; set; } = null;

		[Name("is table view enabled")]
		public bool? IsTableViewEnabled { get; set; } = null;

		[Name("is details form view enabled")]
		public bool? IsDetailsFormViewEnabled { get; set; } = null;

		[Name("is embedded form view enabled")]
		public bool? IsEmbeddedFormViewEnabled { get; set; } = null;

		[Name("is target attribute enabled")]
		public bool? IsTargetAttributeEnabled { get; set; } = null;

		[Name("allowed widget types")]
		public IList<Guid> AllowedWidgetTypes { get; set; } = null;

		[Name("allowed values for attribute for focused row")]
		public IList<Guid> AllowedValuesForAttributeForFocusedRow { get; set; } = null;

		[Name("allowed values for attribute for filtered list")]
		public IList<Guid> AllowedValuesForAttributeForFilteredList { get; set; } = null;

		[Name("allowed values for target attribute")]
		public IList<Guid> AllowedValuesForTargetAttribute { get; set; } = null;

		[Name("allowed values for allowed target values")]
		public IList<Guid> AllowedValuesForAllowedTargetValues { get; set; } = null;

		[Name("available table views")]
		public IList<Guid> AvailableTableViews { get; set; } = null;

		[Name("fore color")]
		public string ForeColor { get; set; } = null;

		[Name("back color")]
		public string BackColor { get; set; } = null;

		[Name("no border enabled")]
		public bool? NoBorderEnabled { get; set; } = null;

		/// <summary>
		/// No border and its enabled flag, like the filter and trim pairs below, are two
		/// independent nullable booleans.
		/// </summary>
		[Name("no border")]
		public bool? NoBorder { get; set; } = null;

		[Name("filter by contains")]
		public bool? FilterByContains { get; set; } = null;

		[Name("filter by contains enabled")]
		public bool? FilterByContainsEnabled { get; set; } = null;

		[Name("no trim")]
		public bool? NoTrim { get; set; } = null;

		[Name("no trim enabled")]
		public bool? NoTrimEnabled { get; set; } = null;

		/// <summary>
		/// Stored as an int; the class gives no unit, and null means no value was set.
		/// </summary>
		[Name("periodically update value")]
		public int? PeriodicallyUpdateValue { get; set; } = null;

		[Name("automatically commit value")]
		public int? AutomaticallyCommitValue { get; set; } = null;

		[Name("font name")]
		public string FontName { get; set; } = null;

		/// <summary>
		/// Font size is the only decimal here; CsvHelper parses it with its configured culture, so
		/// a decimal comma or point must match that culture.
		/// </summary>
		[Name("font size")]
		public decimal? FontSize { get; set; } = null;

		[Name("is font name enabled")]
		public bool? IsFontNameEnabled { get; set; } = null;

		[Name("is font size enabled")]
		public bool? IsFontSizeEnabled { get; set; } = null;
    }
}
