/*
 * Internal contract for the organisation management view: a display string, the Organisation list,
 * list actions, a filter reset and KommunikationenAnzeigen.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonOrganisationen
   {
      string GetAnzeige();
      IList<Organisation> GetOrganisationen();
      /// <summary>
      /// Actions on an existing organisation take it as targetObject; Anlegen takes only the
      /// administration.
      /// </summary>
      string OrganisationÖffnen(IObjectAdministration admin, Organisation targetObject);
      string OrganisationAnlegen(IObjectAdministration admin);
      string OrganisationLöschen(IObjectAdministration admin, Organisation targetObject);
      string OrganisationNachOben(IObjectAdministration admin, Organisation targetObject);
      string OrganisationNachUnten(IObjectAdministration admin, Organisation targetObject);
      string AlleFilterLöschen(IObjectAdministration admin);
      string KommunikationenAnzeigen(IObjectAdministration admin);
   }
}
