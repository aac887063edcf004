/*
 * Declares a display-text getter, a getter for a list of Charis User objects brought in through
 * the User alias, and open, add and delete operations on that list, each taking an
 * IObjectAdministration.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using User = de.ixvivia.Charis.Objects.Objects.User;

internal interface IVerwaltungVonBenutzerCore
{
    string GetAnzeige();
    IList<User> GetBenutzer();
    string BenutzerAusBenutzerÖffnen(IObjectAdministration admin);
    string BenutzerInBenutzerAnlegen(IObjectAdministration admin);
    string BenutzerAusBenutzerLöschen(IObjectAdministration admin);
}
