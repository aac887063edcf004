using System;

namespace de.ixvivia.Charis.Tools
{
    public static class IntegerExtension
    {
        public static int PercentageFrom(this int value, int from)
        {
            if (from == 0)
            {
                return 0;
            }

            // Rounds half away from zero using decimal arithmetic. For example, 1 of 8 is 12.5,
            // which becomes 13. A zero divisor yields 0.
            return (int)Math.Round(value * 100M / from, MidpointRounding.AwayFromZero);
        }
    }
}
