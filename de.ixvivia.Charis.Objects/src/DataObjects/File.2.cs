/*
 * Describes one stored file row for CSV, with name, extension, size, full name and raw content
 * bound to headers by CsvHelper's Name attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class File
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

		[Name("extension")]
		public string Extension { get; set; } = null;

		/// <summary>
		/// Size is text, not a number, so no numeric range or unit is enforced here.
		/// </summary>
		[Name("size")]
		public string Size { get; set; } = null;

		[Name("fullname")]
		public string Fullname { get; set; } = null;

		[Name("content")]
		public byte[] Content { get; set; } = null;
    }
}
