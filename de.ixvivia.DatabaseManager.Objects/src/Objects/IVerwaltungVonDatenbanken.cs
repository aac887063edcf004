/*
 * Internal contract exposing the allowed organisations, the Anzeige string and the Datenbank list.
 * It also has five list actions, each taking an IObjectAdministration and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonDatenbanken
{
    IList<Organisation> GetErlaubteOrgniasationen();
    string GetAnzeige();
    IList<Datenbank> GetDatenbanken();
    string DatenbankAusDatenbankenÖffnen(IObjectAdministration admin);
    string DatenbankInDatenbankenAnlegen(IObjectAdministration admin);
    string DatenbankAusDatenbankenLöschen(IObjectAdministration admin);
    string DatenbankAusDatenbankenNachOben(IObjectAdministration admin);
    string DatenbankAusDatenbankenNachUnten(IObjectAdministration admin);
}
