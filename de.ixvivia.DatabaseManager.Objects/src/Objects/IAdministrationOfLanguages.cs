/*
 * Declares internal actions on a language list, one method per action from opening through
 * reordering. Each takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IAdministrationOfLanguages
{
    string SpracheAusSprachenÖffnen(IObjectAdministration admin);
    string SpracheInSprachenAnlegen(IObjectAdministration admin);
    string SpracheAusSprachenLöschen(IObjectAdministration admin);
    string SpracheAusSprachenNachOben(IObjectAdministration admin);
    string SpracheAusSprachenNachUnten(IObjectAdministration admin);
}
