using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Dient der Definition einer Sprache
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Id and Loid are nullable, so a new object has neither until it is stored.
		/// </summary>
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		/// <summary>
		/// Der Name der Sprache
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Der VierCharCode der Sprache
		/// </summary>
		public string IsoCode { get; set; }

		/// <summary>
		/// Zusatz im VierCharCode
		/// </summary>
		public string IsoCodeSuffix { get; set; }
	}
}
