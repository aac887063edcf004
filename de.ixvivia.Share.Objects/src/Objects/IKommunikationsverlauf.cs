/*
 * Internal contract for a communication history: its Kommunikationen list, a display string, an
 * action to open one entry and a filter reset.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IKommunikationsverlauf
   {
      IList<Kommunikation> GetKommunikationen();
      string GetAnzeige();
      string KommunikationÖffnen(IObjectAdministration admin, Kommunikation targetObject);
      string AlleFilterLöschen(IObjectAdministration admin);
   }
}
