using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Konfiguration aller unterstützten Sprachen
	/// </summary>
	public class LanguageConfiguration
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		/// <summary>
		/// The configuration refers to languages through LanguageReference rows, not directly.
		/// </summary>
		public int? SortKey { get; set; }

		/// <summary>
		/// Liste aller Sprachen
		/// </summary>
		public IList<LanguageReference> Languages { get; set; }

		/// <summary>
		///  Für die unterstützten Sprachen
		/// </summary>
		public IList<Guid> AllowedLanguages { get; set; }

		/// <summary>
		/// Basissprache, falls keine übersetzte Ausgabe verfügbar ist
		/// </summary>
		public Guid? BaseLanguage { get; set; }

		/// <summary>
		/// Für die aktiven Sprachen
		/// </summary>
		public IList<Guid> ActiveLanguages { get; set; }
	}
}
