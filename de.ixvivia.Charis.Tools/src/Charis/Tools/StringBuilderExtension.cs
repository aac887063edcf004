/*
 * Rewrites a StringBuilder in place as its distinct, non-empty lines, sorted case-insensitively,
 * each followed by a newline.
 */
using System;
using System.Linq;
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    public static class StringBuilderExtension
    {
        public static void DistinctifyAndSortLines(this StringBuilder sb)
        {
            if (sb == null) return;
            if (sb.Length == 0) return;

            // Duplicates are removed case-sensitively, so "Abc" and "abc" both remain, ending up
            // adjacent.
            var existingLines = sb.ToString()
                                  .Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                  .Distinct()
                                  .OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();
            sb.Clear();
            foreach (var existingLine in existingLines)
            {
                sb.AppendLine(existingLine);
            }
        }
    }
}
