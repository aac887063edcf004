/*
 * Internal contract for five actions on the Berechtigungen list: open, create, delete, move up and
 * move down. Each takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonBerechtigungenCore
{
    string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin);
    string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin);
}
