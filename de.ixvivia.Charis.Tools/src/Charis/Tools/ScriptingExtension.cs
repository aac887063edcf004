using System;
using System.Linq;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Diverse extensions to support scripting.
    /// </summary>
    public static class ScriptingExtension
    {
        /// <summary>
        /// To avoid empty <see cref="FormView.Key"/>-values ignore empty <see cref="FormView.Value"/>-values while storing.
        /// </summary>
        /// <param name="value">A value of a Font-Postscript form.</param>
        /// <param name="otherValue">A value from another form.</param>
        /// <remarks>Used for keys.</remarks>
        public static bool DiffersFrom(this object value, object otherValue)
        {
            // A null value never counts as differing, even against a non-null otherValue. A null
            // otherValue against a value counts as differing.
            if (value == null)
                return false;

            return !Object.Equals(value, otherValue);
        }

        /// <summary>
        /// Decides, if a non empty <c>value</c> exists and is different from that of an othe form.
        /// </summary>
        public static bool DiffersFrom(this string value, string otherValue)
        {
            // Empty is treated like null: "" against "x" gives false.
            if (String.IsNullOrEmpty(value))
                return false;

            return !Object.Equals(value, otherValue);
        }

        public static bool DiffersFrom(this int? value, int? othervalue)
        {
            if (value == null)
                return false;

            // Compares the contained values: 5 against null gives true, null against 5 gives
            // false.
            return !Object.Equals(value, othervalue);
        }

        public static bool DiffersFrom(this decimal? value, decimal? othervalue)
        {
            if (value == null)
                return false;

            return !Object.Equals(value, othervalue);
        }

        public static bool DiffersFrom(this DateTime? value, DateTime? othervalue)
        {
            if (value == null)
                return false;

            // DateTime equality compares ticks only and ignores Kind.
            return !Object.Equals(value, othervalue);
        }

        public static string Format(this string s, string prefix, string suffix)
        {
            // Null or empty gives null, not prefix plus suffix, e.g. "Ulm".Format("(", ")") gives
            // "(Ulm)".
            return (string.IsNullOrEmpty(s)) ? null : (prefix + s + suffix);
        }

        public static string Format(this int? value, string prefix, string suffix, string format = null)
        {
            // A null format uses the general format of the current culture.
            return (value == null) ? null : (prefix + value.Value.ToString(format) + suffix);
        }

        public static string Format(this decimal? value, string prefix, string suffix, string format = null)
        {
            return (value == null) ? null : (prefix + value.Value.ToString(format) + suffix);
        }

        public static string Format(this DateTime? value, string prefix, string suffix, string format = null)
        {
            // A null format uses the current culture's general date and time pattern.
            return (value == null) ? null : (prefix + value.Value.ToString(format) + suffix);
        }
    }
}
