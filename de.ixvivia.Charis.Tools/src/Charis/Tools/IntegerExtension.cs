using System;
using System.Globalization;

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

        /// <summary>
        /// A count in German words, e.g. "keine Einträge", "1 Eintrag", "1.234 Einträge". When a
        /// query was limited to the first top rows and reached that limit, the text says so, unless
        /// all hits are shown.
        /// </summary>
        public static string ToDisplayStringDe(this int count, int top = 0, bool showAll = false)
        {
            if (top > 0 && count >= top && !showAll)
            {
                return $"die ersten {top} Einträge";
            }

            return count switch
            {
                0 => "keine Einträge",
                1 => "1 Eintrag",
                _ => count.ToString("#,##0", CultureInfo.GetCultureInfo("de-DE")) + " Einträge"
            };
        }

        public static string ToDisplayStringEn(this int count)
        {
            return count switch
            {
                0 => "no entries",
                1 => "1 entry",
                _ => count.ToString("#,##0", CultureInfo.InvariantCulture) + " entries"
            };
        }

        /// <summary>
        /// No count reads like zero.
        /// </summary>
        public static string ToDisplayStringEn(this int? count)
        {
            return (count ?? 0).ToDisplayStringEn();
        }
    }
}
