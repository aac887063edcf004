using System;
using System.Collections.Generic;
using System.Linq;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Extensions for lists of strings.
    /// </summary>
    public static class StringListExtension
    {
        /// <summary>
        /// Joins the values with separator; null for a null list.
        /// </summary>
        public static string ToSeparatedString(this IEnumerable<string> values, string separator)
        {
            return values == null ? null : string.Join(separator, values);
        }

        /// <summary>
        /// Joins the values with ", ", e.g. "x.[Id], x.[Loid]".
        /// </summary>
        public static string ToCommaSeparatedString(this IEnumerable<string> values)
        {
            return values.ToSeparatedString(", ");
        }

        /// <summary>
        /// Puts prefix and suffix around each value, e.g. "(a)", "(b)"; empty values become null.
        /// </summary>
        public static IEnumerable<string> Format(this IEnumerable<string> values, string prefix, string suffix)
        {
            return values?.Select(x => x.Format(prefix, suffix));
        }

        public static bool ContainsIgnoreCase(this IEnumerable<string> values, string value)
        {
            return values?.Any(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase)) == true;
        }
    }
}
