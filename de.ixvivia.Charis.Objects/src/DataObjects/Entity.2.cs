/*
 * Describes one entity row of a CSV table: scalar settings, Guid references and Guid lists that
 * CsvHelper maps by the header text in each Name attribute. The header strings, not the property
 * names, must match the file, so renaming a property is harmless while editing a Name string
 * breaks reading existing files. Every property starts as null, so a list column that is never set
 * yields null rather than an empty list.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class Entity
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

		[Name("name")]
		public string Name { get; set; } = null;

		[Name("name for plural")]
		public string NameForPlural { get; set; } = null;

		[Name("technical name")]
		public string TechnicalName { get; set; } = null;

		[Name("database table name")]
		public string DatabaseTableName { get; set; } = null;

		[Name("comment")]
		public string Comment { get; set; } = null;

		/// <summary>
		/// These flags are nullable, so null means no value was set, which is distinct from false.
		/// </summary>
		[Name("model data")]
		public bool? ModelData { get; set; } = null;

		[Name("copy model data")]
		public bool? CopyModelData { get; set; } = null;

		[Name("hidden")]
		public bool? Hidden { get; set; } = null;

		/// <summary>
		/// Guid lists such as this one start null, not empty, so callers must check for null before
		/// iterating.
		/// </summary>
		[Name("attributes")]
		public IList<Guid> Attributes { get; set; } = null;

		[Name("filtered attributes")]
		public IList<Guid> FilteredAttributes { get; set; } = null;

		[Name("identifying attribute")]
		public Guid? IdentifyingAttribute { get; set; } = null;

		/// <summary>
		/// Search and display strings are ordinary text columns; nothing in this class derives them
		/// from the lists they sit beside.
		/// </summary>
		[Name("attribute search string")]
		public string AttributeSearchString { get; set; } = null;

		[Name("filtered attributes display string")]
		public string FilteredAttributesDisplayString { get; set; } = null;

		[Name("behaviors")]
		public IList<Guid> Behaviors { get; set; } = null;

		[Name("filtered behaviors")]
		public IList<Guid> FilteredBehaviors { get; set; } = null;

		[Name("behavior search string")]
		public string BehaviorSearchString { get; set; } = null;

		[Name("include behaviors with implementation")]
		public bool? IncludeBehaviorsWithImplementation { get; set; } = null;

		[Name("filtered behaviors display string")]
		public string FilteredBehaviorsDisplayString { get; set; } = null;

		[Name("form views")]
		public IList<Guid> FormViews { get; set; } = null;

		[Name("table views")]
		public IList<Guid> TableViews { get; set; } = null;

		/// <summary>
		/// Colors are kept as strings with no format check here.
		/// </summary>
		[Name("fore color")]
		public string ForeColor { get; set; } = null;

		[Name("back color")]
		public string BackColor { get; set; } = null;

		[Name("allowed values for identifying attribute")]
		public IList<Guid> AllowedValuesForIdentifyingAttribute { get; set; } = null;

		/// <summary>
		/// Stored as a string, unlike the Guid-typed references around it.
		/// </summary>
		[Name("super class")]
		public string SuperClass { get; set; } = null;

		[Name("legacy loid")]
		public Guid? LegacyLoid { get; set; } = null;

		[Name("document templates")]
		public IList<Guid> DocumentTemplates { get; set; } = null;

		[Name("HTML template")]
		public string HtmlTemplate { get; set; } = null;

		[Name("error message for technical name")]
		public string ErrorMessageForTechnicalName { get; set; } = null;
    }
}
