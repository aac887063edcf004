/*
 * Internal contract for user management over the framework User type: a display string, the user
 * list, and open, create and delete actions. Unlike its sibling managers, it declares no move up
 * or move down.
 */
using de.ixvivia.Charis.Interfaces;
using System.Text.Json;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonBenutzerCore
   {
      string GetAnzeige();
      IList<User> GetBenutzer();
      string BenutzerAusBenutzerÖffnen(IObjectAdministration admin, User targetObject);
      string BenutzerInBenutzerAnlegen(IObjectAdministration admin);
      string BenutzerAusBenutzerLöschen(IObjectAdministration admin, User targetObject);
   }
}
