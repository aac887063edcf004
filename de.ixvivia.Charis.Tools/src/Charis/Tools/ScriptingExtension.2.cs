/*
 * Provides extension helpers for comparing and formatting optional values. DiffersFrom reports a
 * change only when the receiver holds a value (non-null, a non-empty string, or HasValue) and that
 * value is unequal to the other one. Format wraps a present value in a prefix and a suffix, and it
 * returns null when the value is absent.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public static class ScriptingExtension
    {
        public static bool DiffersFrom(this object value, object otherValue)
        {
            // A null receiver counts as no difference, even when otherValue is set.
            return value != null && !Equals(value, otherValue);
        }

        public static bool DiffersFrom(this string value, string otherValue)
        {
            // An empty string counts as absent, so "".DiffersFrom("x") is false.
            return !String.IsNullOrEmpty(value) && !Equals(value, otherValue);
        }

        public static bool DiffersFrom(this int? value, int? othervalue)
        {
            // Equals boxes both nullables, so 5 against null gives true, while null against 5
            // gives false.
            return value.HasValue && !Equals(value, othervalue);
        }

        public static bool DiffersFrom(this decimal? value, decimal? othervalue)
        {
            return value.HasValue && !Equals(value, othervalue);
        }

        public static bool DiffersFrom(this DateTime? value, DateTime? othervalue)
        {
            return value.HasValue && !Equals(value, othervalue);
        }

        public static string? Format(this string? s, string prefix, string suffix)
        {
            // An empty string also returns null, so "" with prefix "(" and suffix ")" yields null
            // rather than "()".
            return string.IsNullOrEmpty(s) ? null : prefix + s + suffix;
        }

        public static string? Format(this int? value, string prefix, string suffix, string? format = null)
        {
            // A null format uses the default ToString, which follows the current culture.
            return !value.HasValue ? null : prefix + value.Value.ToString(format) + suffix;
        }

        public static string? Format(this decimal? value, string prefix, string suffix, string? format = null)
        {
            return !value.HasValue ? null : prefix + value.Value.ToString(format) + suffix;
        }

        public static string? Format(this DateTime? value, string prefix, string suffix, string? format = null)
        {
            return !value.HasValue ? null : prefix + value.Value.ToString(format) + suffix;
        }
    }
}
