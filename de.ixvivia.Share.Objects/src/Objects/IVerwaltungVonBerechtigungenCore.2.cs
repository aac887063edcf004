/*
 * Declares an internal interface of five Berechtigung list actions, each taking an
 * IObjectAdministration and returning a string. It follows the same Aus/In naming and reorder set
 * as the Sprache and Verwendungskategorie interfaces.
 */
using de.ixvivia.Charis.Interfaces;
using System.Security.Cryptography;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonBerechtigungenCore
    {
        string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin);
        string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin);
        string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin);
        string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin);
        string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin);
    }
}
