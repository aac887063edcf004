/*
 * Declares five operations on the Datenmigrationsaufgaben list: open, add, delete, move up and
 * move down an entry. Each takes the IObjectAdministration that displays the list and returns a
 * string, and no getter for the list itself is declared.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IVerwaltungVonDatenmigrationsaufgaben
{
    string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin);
    string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin);
    string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin);
    string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin);
    string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin);
}
