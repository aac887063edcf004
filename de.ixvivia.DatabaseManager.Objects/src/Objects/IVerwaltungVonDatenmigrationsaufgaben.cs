/*
 * Internal contract for five actions on Datenmigrationsaufgabe entries, each taking an
 * IObjectAdministration and returning a string. It has no getter for the list itself.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonDatenmigrationsaufgaben
{
    string DatenmigrationsaufgabeÖffnen(IObjectAdministration admin);
    string DatenmigrationsaufgabeAnlegen(IObjectAdministration admin);
    string DatenmigrationsaufgabeLöschen(IObjectAdministration admin);
    string DatenmigrationsaufgabeNachOben(IObjectAdministration admin);
    string DatenmigrationsaufgabeNachUnten(IObjectAdministration admin);
}
