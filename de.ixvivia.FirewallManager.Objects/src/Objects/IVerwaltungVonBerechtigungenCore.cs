/*
 * Declares five operations on the Berechtigungen list (open, add, delete, move up and move down an
 * entry), each taking the IObjectAdministration that shows the list and returning a string.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IVerwaltungVonBerechtigungenCore
{
    string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin);
    string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin);
    string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin);
}
