namespace de.ixvivia.GermanGrammar {
    internal static class StringExtension {
        /// <summary>
        /// Lowers the first letter, so a head word joins its modifier as one word: "Tür" gives "tür".
        /// </summary>
        public static string Decapitalize(this string text) {
            if (string.IsNullOrEmpty(text))
                return text;

            return char.ToLower(text[0]) + text[1..];
        }
    }
}
