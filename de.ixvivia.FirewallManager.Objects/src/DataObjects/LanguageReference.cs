using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// 1:1 Verbindung für den jeweiligen Übersetzungsresource-Objekt
	/// </summary>
	public class LanguageReference
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		/// <summary>
		/// Both ends are Guids; the reference row pairs one configuration with one language.
		/// </summary>
		public Guid? LanguageConfiguration { get; set; }

		/// <summary>
		/// Verweis auf die einzelne Sprache
		/// </summary>
		public Guid? Language { get; set; }

	}
}
