/*
 * Declares five operations on the Datenmigrationsaufgabenausführungen list: open, add, delete,
 * move up and move down an entry. Each takes the IObjectAdministration that displays the list and
 * returns a string, matching the shape of the row operations in VerwaltungVonServerBase.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IVerwaltungVonDatenmigrationsaufgabenausführungen
{
    string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin);
}
