/*
 * Describes one named horizontal alignment row for CSV, carrying the shared ID, LOID, timestamp
 * and sort key columns plus a name, all nullable and null by default.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class HorizontalAlignment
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
    }
}
