/*
 * Internal contract for the communication management view. It holds an organisation callback, the
 * possible Ansprechpersonen, the Kommunikation list and a display string, then list actions,
 * filter and hit-list visibility actions, and mail fetching, cleanup and refresh.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IVerwaltungVonKommunikationen
   {
      /// <summary>
      /// Organisation is the only field with a change callback here; like IKommunikationspartner,
      /// it passes framework Objects.
      /// </summary>
      void OrganisationChanged(Object previousValue, Object newValue);
      IList<Ansprechperson> GetMöglicheAnsprechpersonen();
      IList<Kommunikation> GetKommunikationen();
      string GetAnzeige();
      string KommunikationÖffnen(IObjectAdministration admin, Kommunikation targetObject);
      string KommunikationAnlegen(IObjectAdministration admin);
      string KommunikationLöschen(IObjectAdministration admin, Kommunikation targetObject);
      string KommunikationNachOben(IObjectAdministration admin, Kommunikation targetObject);
      string KommunikationNachUnten(IObjectAdministration admin, Kommunikation targetObject);
      string AlleFilterLöschen(IObjectAdministration admin);
      /// <summary>
      /// Hiding and showing act on the whole hit list, not on a targetObject.
      /// </summary>
      string GesamteTrefferlisteAusblenden(IObjectAdministration admin);
      string GesamteTrefferlisteEinblenden(IObjectAdministration admin);
      string EMailsAbrufen(IObjectAdministration admin);
      /// <summary>
      /// EMailsAufräumen is the only action with an extra argument, a
      /// ParameterFürKommunkationenAufräumen that supplies the count and list of Kommunikationen to
      /// delete.
      /// </summary>
      string EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter);
      string AlleKommunikationenAktualisieren(IObjectAdministration admin);
   }
}
