/*
 * Declares a display-text getter, a getter for the Organisation list, and five operations on that
 * list (open, add, delete, move up and move down), each taking the IObjectAdministration that
 * displays it and returning a string.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IVerwaltungVonOrganisationen
{
    string GetAnzeige();
    IList<Organisation> GetOrganisationen();
    string OrganisationAusOrganisationenÖffnen(IObjectAdministration admin);
    string OrganisationInOrganisationenAnlegen(IObjectAdministration admin);
    string OrganisationAusOrganisationenLöschen(IObjectAdministration admin);
    string OrganisationAusOrganisationenNachOben(IObjectAdministration admin);
    string OrganisationAusOrganisationenNachUnten(IObjectAdministration admin);
}
