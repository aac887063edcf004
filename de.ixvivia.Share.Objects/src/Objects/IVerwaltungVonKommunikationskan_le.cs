/*
 * Internal contract for managing Kommunikationskanal objects with open, create, delete, move up
 * and move down actions, each run against an IObjectAdministration and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonKommunikationskanäle
   {
      string KommunikationskanalÖffnen(IObjectAdministration admin, Kommunikationskanal targetObject);
      string KommunikationskanalAnlegen(IObjectAdministration admin);
      string KommunikationskanalLöschen(IObjectAdministration admin, Kommunikationskanal targetObject);
      string KommunikationskanalNachOben(IObjectAdministration admin, Kommunikationskanal targetObject);
      string KommunikationskanalNachUnten(IObjectAdministration admin, Kommunikationskanal targetObject);
   }
}
