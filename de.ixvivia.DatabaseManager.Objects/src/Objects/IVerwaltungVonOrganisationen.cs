/*
 * Internal contract exposing the Anzeige string and the Organisation list, plus open, create,
 * delete and move actions. Each action takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonOrganisationen
{
    string GetAnzeige();
    IList<Organisation> GetOrganisationen();
    string OrganisationAusOrganisationenÖffnen(IObjectAdministration admin);
    string OrganisationInOrganisationenAnlegen(IObjectAdministration admin);
    string OrganisationAusOrganisationenLöschen(IObjectAdministration admin);
    string OrganisationAusOrganisationenNachOben(IObjectAdministration admin);
    string OrganisationAusOrganisationenNachUnten(IObjectAdministration admin);
}
