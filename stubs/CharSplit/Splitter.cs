// Stand-in for the CharSplit German compound splitter (Splitter.SplitCompound), which no
// package registry serves. It splits over the German word list of Debian's wngerman package
// (/usr/share/dict/ngerman).
namespace CharSplit {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class SplitResult {
        public string Left { get; set; }
        public string Right { get; set; }
        public double Score { get; set; }
    }

    public static class Splitter {
        public const string WordListPath = "/usr/share/dict/ngerman";

        private static readonly Lazy<HashSet<string>> words =
            new(() => new HashSet<string>(File.ReadLines(WordListPath), StringComparer.Ordinal));

        /// <summary>
        /// Every split of the word into a known first part (also with a linking "s", "es", "n",
        /// "en" or as a verb stem) and a known noun as head, best first. The score favours
        /// balanced splits: short fragments are the likeliest chance hits in the list.
        /// </summary>
        public static List<SplitResult> SplitCompound(string word) {
            var results = new List<SplitResult>();

            if (string.IsNullOrWhiteSpace(word))
                return results;

            for (var i = 3; i <= word.Length - 3; i++) {
                var left = word[..i];
                var right = char.ToUpper(word[i]) + word[(i + 1)..];
                var stem = getStem(left);

                if (stem == null || !isNoun(right))
                    continue;

                results.Add(new SplitResult {
                    Left = left,
                    Right = right,
                    Score = Math.Min(stem.Length, right.Length) / (double)word.Length
                });
            }

            return results.OrderByDescending(x => x.Score).ToList();
        }

        private static string getStem(string left) {
            if (isWord(left))
                return left;

            foreach (var fuge in new[] { "s", "es", "n", "en" })
                if (left.EndsWith(fuge) && left.Length - fuge.Length >= 3 && isWord(left[..^fuge.Length]))
                    return left[..^fuge.Length];

            foreach (var ending in new[] { "en", "n" })
                if (words.Value.Contains(left.ToLower() + ending))
                    return left;

            return null;
        }

        private static bool isWord(string part) {
            return words.Value.Contains(part)
                || words.Value.Contains(part.ToLower())
                || words.Value.Contains(char.ToUpper(part[0]) + part[1..]);
        }

        // The list keeps a noun only in lower case where it is also a lower-case word
        // ("zimmer"), so an inflected capital form ("Zimmers") counts as well.
        private static bool isNoun(string part) {
            return words.Value.Contains(part)
                || words.Value.Contains(part.ToLower()) && new[] { "s", "es", "n", "en" }.Any(x => words.Value.Contains(part + x));
        }
    }
}
