/*
 * Formats values for log lines and compares values with null handling. ToLoggingString switches on
 * the runtime type: byte data becomes hex, dates and durations get fixed formats, and text is
 * flattened to one line.
 */
namespace de.ixvivia.Charis.Tools;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class ObjectExtension
{
   public static string? ToLoggingString(this object? value)
   {
      if (value == null) { return null; }

      // byte[] implements IReadOnlyList<byte>, which is a better match than object, so this calls
      // the list overload and does not recurse.
      if (value is byte[] bytes) { return bytes.ToLoggingString(); }
      if (value is DateTime dateTime) { return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"); }
      // The custom hh shows only the hours part, so days are not shown: 1 day 2 hours prints as
      // 02:00:00.
      if (value is TimeSpan timeSpan) { return timeSpan.ToString(@"hh\:mm\:ss"); }

      if (value is not string text) { return value.ToString(); }

      // Only Environment.NewLine is replaced, so a bare line feed on Windows stays in the text.
      string singleLine = text.Replace(Environment.NewLine, @"\");
      string output = singleLine.Max(50);

      return output;
   }

   public static string? ToLoggingString(this IReadOnlyList<byte>? value)
   {
      if (value == null) { return null; }

      // At most 20 bytes are shown in unpadded uppercase hex. For example, {1, 10, 255} gives "[1
      // A FF]", and longer input ends with " ...".
      int count = Math.Min(value.Count, 20);
      string? dots = value.Count > 20 ? " ..." : null;
      StringBuilder builder = new StringBuilder();
      for (int i = 0; i < count; i++)
      {
         if (builder.Length > 0) { builder.Append(' '); }
         builder.Append($"{value[i]:X}");
      }

      string hex = builder.ToString();
      return "[" + hex + dots + "]";
   }

   public static bool IsEqual(this byte[]? obj1, byte[]? obj2)
   {
      // Unlike BytesExtension.IsSame, null and an empty array are not equal here.
      if (obj1 == null && obj2 == null) { return true; }
      if (obj1 == null) { return false; }
      if (obj2 == null) { return false; }
      if (obj1.Length != obj2.Length) { return false; }

      return !obj1.Where((t, i) => t != obj2[i]).Any();
   }

   public static bool IsEqual(this object? obj1, object? obj2)
   {
      if (obj1 == null && obj2 == null) { return true; }
      if (obj1 == null) { return false; }
      if (obj2 == null) { return false; }

      // Uses obj1's Equals override, so the result can differ when the arguments are swapped.
      return obj1.Equals(obj2);
   }
}
