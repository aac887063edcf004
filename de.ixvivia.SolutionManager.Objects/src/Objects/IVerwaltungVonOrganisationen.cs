using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Actions on the organisation list, plus its display text and whether the selected organisation may be deleted.
	/// </summary>
	internal interface IVerwaltungVonOrganisationen
	{
		string GetAnzeige();

		IList<Organisation> GetOrganisationen();

		bool? GetLöschenMöglich();

		string OrganisationAusOrganisationenÖffnen(IObjectAdministration admin);

		string OrganisationInOrganisationenAnlegen(IObjectAdministration admin);

		string OrganisationAusOrganisationenLöschen(IObjectAdministration admin);

		string OrganisationAusOrganisationenNachOben(IObjectAdministration admin);

		string OrganisationAusOrganisationenNachUnten(IObjectAdministration admin);
	}
}
