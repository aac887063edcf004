/*
 * Describes a CSV row that links a language configuration to one language, both by Guid, alongside
 * the shared ID, LOID, timestamp and sort key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class LanguageReference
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

		[Name("language configuration")]
		public Guid? LanguageConfiguration { get; set; } = null;

		[Name("language")]
		public Guid? Language { get; set; } = null;
    }
}
