/*
 * Describes one document template row read from or written to CSV, binding each nullable property
 * to its header through CsvHelper's Name attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class DocumentTemplate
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

		[Name("entity")]
		public Guid? Entity { get; set; } = null;

		[Name("name")]
		public string Name { get; set; } = null;

		/// <summary>
		/// Kept as plain text; nothing here parses or checks the HTML.
		/// </summary>
		[Name("HTML template")]
		public string HtmlTemplate { get; set; } = null;
    }
}
