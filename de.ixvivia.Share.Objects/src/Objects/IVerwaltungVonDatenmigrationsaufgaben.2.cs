/*
 * Declares an internal interface of five Datenmigrationsaufgabe actions: open, create, delete,
 * move up and move down. Each takes an IObjectAdministration and returns a string, with the same
 * shape as the contract for Datenmigrationsaufgabenausführungen.
 */
using de.ixvivia.Charis.Interfaces;
using System.Security.Cryptography;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonDatenmigrationsaufgaben
    {
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin);
        string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin);
    }
}
