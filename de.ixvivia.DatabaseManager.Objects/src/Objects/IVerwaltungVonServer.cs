/*
 * Internal contract with the same shape as IVerwaltungVonDatenbanken, returning Server objects and
 * offering the five list actions on them.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonServer
{
    IList<Organisation> GetErlaubteOrgniasationen();
    string GetAnzeige();
    IList<Server> GetServer();
    string ServerAusServerÖffnen(IObjectAdministration admin);
    string ServerInServerAnlegen(IObjectAdministration admin);
    string ServerAusServerLöschen(IObjectAdministration admin);
    string ServerAusServerNachOben(IObjectAdministration admin);
    string ServerAusServerNachUnten(IObjectAdministration admin);
}
