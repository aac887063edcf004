/*
 * Internal contract for the contact person management view: a display string, the Ansprechperson
 * list, string-returning list actions, a filter reset and KommunikationenAnzeigen.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonAnsprechpersonen
   {
      string GetAnzeige();
      IList<Ansprechperson> GetAnsprechpersonen();
      /// <summary>
      /// Actions on an existing person take it as targetObject; Anlegen needs only the
      /// administration.
      /// </summary>
      string AnsprechpersonÖffnen(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonAnlegen(IObjectAdministration admin);
      string AnsprechpersonLöschen(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonNachOben(IObjectAdministration admin, Ansprechperson targetObject);
      string AnsprechpersonNachUnten(IObjectAdministration admin, Ansprechperson targetObject);
      string AlleFilterLöschen(IObjectAdministration admin);
      string KommunikationenAnzeigen(IObjectAdministration admin);
   }
}
