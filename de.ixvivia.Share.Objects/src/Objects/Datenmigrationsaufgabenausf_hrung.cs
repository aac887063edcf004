/*
 * Declares one internal interface of five actions on Datenmigrationsaufgabenausführungen: open,
 * create, delete, move up and move down. Each action takes an IObjectAdministration and returns a
 * string, using the same Aus/In naming as the other list contracts.
 */
using de.ixvivia.Charis.Interfaces;
using System.Security.Cryptography;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonDatenmigrationsaufgabenausführungen
    {
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin);
    }
}
