/*
 * Internal contract for privilege management: open, create, delete, move up and move down actions
 * on framework Privilege objects. Each runs against an IObjectAdministration and returns a string,
 * and no list getter is declared.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonBerechtigungenCore
   {
      string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin, Privilege targetObject);
      string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin);
      string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin, Privilege targetObject);
      string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin, Privilege targetObject);
      string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin, Privilege targetObject);
   }
}
