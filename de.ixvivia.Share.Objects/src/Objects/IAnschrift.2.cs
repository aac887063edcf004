/*
 * Declares six change callbacks, from StraßeChanged to LandChanged, each taking the previous and
 * the new value; five pass strings, while LandChanged passes framework object references.
 */
using System;
using Opal = de.ixvivia.Charis.Objects;
using Utl = de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
   internal interface IAnschrift
   {
      void StraßeChanged(string previousValue, string newValue);
      void HausnummerChanged(string previousValue, string newValue);
      void StraßeUndHausnummerChanged(string previousValue, string newValue);
      void PostleitzahlChanged(string previousValue, string newValue);
      void OrtChanged(string previousValue, string newValue);
      void LandChanged(Opal.Abstract.Object previousValue, Opal.Abstract.Object newValue);
   }
}
