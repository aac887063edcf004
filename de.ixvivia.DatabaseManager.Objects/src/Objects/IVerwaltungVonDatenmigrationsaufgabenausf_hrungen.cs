/*
 * Internal contract with the same five action shapes as IVerwaltungVonDatenmigrationsaufgaben,
 * applied to Datenmigrationsaufgabenausführung entries. Like that contract, it has no getter for
 * the list.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonDatenmigrationsaufgabenausführungen
{
    string DatenmigrationsaufgabenausführungÖffnen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungAnlegen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungLöschen(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungNachOben(IObjectAdministration admin);
    string DatenmigrationsaufgabenausführungNachUnten(IObjectAdministration admin);
}
