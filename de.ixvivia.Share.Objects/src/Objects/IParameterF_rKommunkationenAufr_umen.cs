/*
 * Internal contract for cleanup parameters: a nullable count and the list of Kommunikationen to
 * delete.
 */
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IParameterFürKommunkationenAufräumen
   {
      int? GetAnzahlZuLöschendeKommunikationen();
      IList<Kommunikation> GetZuLöschendeKommunikationen();
   }
}
