namespace de.ixvivia.Charis.Tools;

using System;

public static class IntegerExtension
{
   /// <summary>
   /// Rounds value as a percentage of from in decimal, with halves going away from zero. For
   /// example, 1 of 8 is 12.5 and gives 13, and from 0 gives 0.
   /// </summary>
   public static int PercentageFrom(this int value, int from)
   {
      if (from == 0) { return 0; }

      return (int)Math.Round(value * 100m / from, MidpointRounding.AwayFromZero);
   }
}
