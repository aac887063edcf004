/*
 * Supplies the display text and the organisation list for the collection object; the list is
 * looked up by the current search term and the display text is its count.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	/// Anzeige: Anzahl von Organisationen
	/// </summary>
	public class VerwaltungVonOrganisationen : VerwaltungVonOrganisationenBase, IVerwaltungVonOrganisationen
	{
		public override string GetAnzeige()
		{
			// Null when the list is null; otherwise the number of organisations, formatted by
			// ToDisplayStringDe.
			return Organisationen?.Count.ToDisplayStringDe();
		}

		public override IList<Organisation> GetOrganisationen()
		{
			return Organisation.GetOrganisationen(Suchbegriff);
		}
	}
}
