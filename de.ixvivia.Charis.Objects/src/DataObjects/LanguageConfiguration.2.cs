/*
 * Describes a language configuration row for CSV: Guid lists of languages, allowed languages and
 * active languages, plus one base language Guid, each bound to a header by CsvHelper's Name
 * attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class LanguageConfiguration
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

		[Name("languages")]
		public IList<Guid> Languages { get; set; } = null;

		[Name("allowed languages")]
		public IList<Guid> AllowedLanguages { get; set; } = null;

		/// <summary>
		/// No rule here requires the base language to appear in any of the lists.
		/// </summary>
		[Name("base language")]
		public Guid? BaseLanguage { get; set; } = null;

		[Name("active languages")]
		public IList<Guid> ActiveLanguages { get; set; } = null;
    }
}
