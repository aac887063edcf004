/*
 * Describes one language row for CSV, with a name, ISO code and ISO code suffix bound to headers
 * by CsvHelper's Name attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class Language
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

		/// <summary>
		/// Code and suffix are separate strings; nothing here joins or validates them.
		/// </summary>
		[Name("ISO code")]
		public string IsoCode { get; set; } = null;

		[Name("ISO code suffix")]
		public string IsoCodeSuffix { get; set; } = null;
    }
}
