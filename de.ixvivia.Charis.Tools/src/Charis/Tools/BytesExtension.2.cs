/*
 * Compares two byte sequences position by position, and treats null and empty as the same value.
 */
namespace de.ixvivia.Charis.Tools;

using System.Collections.Generic;
using System.Linq;

public static class BytesExtension
{
   public static bool IsSame(this IReadOnlyCollection<byte>? bytes1, IReadOnlyList<byte>? bytes2)
   {
      // Null against an empty list counts as equal here, so both being absent or empty is a match.
      if (((bytes1 == null) || (bytes1.Count == 0)) && ((bytes2 == null) || (bytes2.Count == 0))) { return true; }
      if ((bytes1 == null) || (bytes1.Count == 0)) { return false; }
      if ((bytes2 == null) || (bytes2.Count == 0)) { return false; }
      if (bytes1.Count != bytes2.Count) { return false; }
      return !bytes1.Where((t, i) => t != bytes2[i]).Any();
   }
}
