/*
 * Internal contract exposing the Anzeige string and the User list, with open, create and delete
 * actions that each take an IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonBenutzerCore
{
    string GetAnzeige();
    IList<User> GetBenutzer();
    string BenutzerAusBenutzerÖffnen(IObjectAdministration admin);
    string BenutzerInBenutzerAnlegen(IObjectAdministration admin);
    string BenutzerAusBenutzerLöschen(IObjectAdministration admin);
}
