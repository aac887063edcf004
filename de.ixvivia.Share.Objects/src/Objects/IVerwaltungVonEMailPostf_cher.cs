/*
 * Internal contract for managing EMailPostfach objects with open, create, delete, move up and move
 * down actions, each returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonEMailPostfächer
   {
      string EMailPostfachÖffnen(IObjectAdministration admin, EMailPostfach targetObject);
      string EMailPostfachAnlegen(IObjectAdministration admin);
      string EMailPostfachLöschen(IObjectAdministration admin, EMailPostfach targetObject);
      string EMailPostfachNachOben(IObjectAdministration admin, EMailPostfach targetObject);
      string EMailPostfachNachUnten(IObjectAdministration admin, EMailPostfach targetObject);
   }
}
