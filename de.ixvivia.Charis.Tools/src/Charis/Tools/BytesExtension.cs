using System.Collections.Generic;
using System.Linq;

namespace de.ixvivia.Charis.Tools
{
    public static class BytesExtension
    {
        /// <summary>
        ///   Tests whether two arrays are the same.
        /// </summary>
        /// <param name="bytes1"></param>
        /// <param name="bytes2"></param>
        /// <returns>
        ///   True, if both arrays have the same length and all elements at equal indexes are equal too.
        /// </returns>
        public static bool IsSame(this IReadOnlyCollection<byte> bytes1, IReadOnlyList<byte> bytes2)
        {
            // A null collection and an empty one count as the same.
            if ((bytes1 == null || bytes1.Count == 0) && (bytes2 == null || bytes2.Count == 0))
            {
                return true;
            }

            if (bytes1 == null || bytes1.Count == 0)
            {
                return false;
            }

            if (bytes2 == null || bytes2.Count == 0)
            {
                return false;
            }

            if (bytes1.Count != bytes2.Count)
            {
                return false;
            }

            // Both counts are equal and nonzero here. The comparison is element by element and
            // stops at the first mismatch.
            return bytes1.Where((t, i) => t != bytes2[i]).Any() == false;
        }
    }
}
