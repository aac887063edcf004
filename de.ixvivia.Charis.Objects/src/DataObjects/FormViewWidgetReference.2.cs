/*
 * Describes a CSV row that links a form view widget, by Guid, to a "parameter for move widgets"
 * record, with headers bound by CsvHelper's Name attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class FormViewWidgetReference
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

		[Name("parameter for move widgets")]
		public Guid? ParameterForMoveWidgets { get; set; } = null;

		[Name("form view widget")]
		public Guid? FormViewWidget { get; set; } = null;
    }
}
