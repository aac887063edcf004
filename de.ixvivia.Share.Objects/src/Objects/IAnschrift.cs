/*
 * Internal contract for address objects: one change callback per field, each given the old and new
 * value. Street and house number also have a combined field, and Land passes framework Objects
 * rather than strings.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IAnschrift
   {
      void StraßeChanged(string previousValue, string newValue);
      void HausnummerChanged(string previousValue, string newValue);
      void StraßeUndHausnummerChanged(string previousValue, string newValue);
      void PostleitzahlChanged(string previousValue, string newValue);
      void OrtChanged(string previousValue, string newValue);
      void LandChanged(Object previousValue, Object newValue);
   }
}
