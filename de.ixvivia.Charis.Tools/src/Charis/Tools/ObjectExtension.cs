using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    public static class ObjectExtension
    {
        /// <summary>
        /// Byte arrays, DateTime and TimeSpan get fixed formats. Strings have newlines replaced by
        /// a backslash and are then passed to Max with 50. Everything else uses ToString.
        /// </summary>
        public static string ToLoggingString(this object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is byte[] bytes)
            {
                // This picks the IReadOnlyList<byte> overload because it is more specific than
                // object, so there is no recursion.
                return bytes.ToLoggingString();
            }

            if (value is DateTime dateTime)
            {
                return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            if (value is TimeSpan timeSpan)
            {
                // hh shows only the hours part, and days are dropped. For example, 1 day 2 hours
                // gives "02:00:00".
                return timeSpan.ToString("hh\\:mm\\:ss");
            }

            return value is string s
                ? s.Replace(Environment.NewLine, "\\").Max(50)
                : value.ToString();
        }

        /// <summary>
        ///   Converts an array of bytes into a string: The first 20 bytes in hex values. If there are more than 20
        ///   bytes,
        ///   an ellipsis is appended.
        ///   Both will be output within qualified brackets (e. g. [AA F 2C ...]).
        /// </summary>
        public static string ToLoggingString(this IReadOnlyList<byte> value)
        {
            if (value == null)
            {
                return null;
            }

            var firstBytesCount = Math.Min(value.Count, 20);
            // The marker is added only above 20 bytes; exactly 20 bytes get no ellipsis.
            var ellipsis = value.Count > 20 ? " ..." : null;

            var bytesBuilder = new StringBuilder();
            for (var i = 0; i < firstBytesCount; i++)
            {
                if (bytesBuilder.Length > 0)
                {
                    bytesBuilder.Append(' ');
                }

                // With no width, values below 16 print one digit. For example, 15 becomes "F".
                bytesBuilder.Append($"{value[i]:X}");
            }

            var bytesString = bytesBuilder.ToString();

            return $"[{bytesString}{ellipsis}]";
        }

        /// <summary>
        ///   Tests whether two arrays are the same.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns>
        ///   True, if both arrays have the same length and all elements at equal indexes are equal too.
        /// </returns>
        public static bool IsEqual(this byte[] obj1, byte[] obj2)
        {
            // Unlike IsSame, null and empty arrays are not equal here.
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null)
            {
                return false;
            }

            if (obj2 == null)
            {
                return false;
            }

            if (obj1.Length != obj2.Length)
            {
                return false;
            }

            return obj1.Where((t, i) => t != obj2[i]).Any() == false;
        }

        /// <summary>
        /// This relies on obj1's Equals. Byte arrays typed as object therefore compare by
        /// reference, since the byte[] overload is chosen only for static byte[] types.
        /// </summary>
        public static bool IsEqual(this object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null)
            {
                return false;
            }

            if (obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// The value itself, for callers that know it is set; null throws.
        /// </summary>
        public static T AsNotNull<T>(this T value) where T : class
        {
            return value ?? throw new ArgumentNullException(nameof(value));
        }

        public static List<T> ToSingleEntryList<T>(this T value)
        {
            return new List<T> { value };
        }

        /// <summary>
        /// Formats a time of day with a DateTime format such as "HH:mm", which TimeSpan.ToString
        /// does not accept.
        /// </summary>
        public static string AsString(this TimeSpan value, string format)
        {
            return DateTime.MinValue.Add(value).ToString(format);
        }
    }
}
