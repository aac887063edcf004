namespace de.ixvivia.Share.Objects.Names.Attributes
{
    /// <summary>
    /// Each static getter returns a literal equal to its property name, e.g. Suchbegriff returns
    /// "Suchbegriff".
    /// </summary>
    public static class ParameterFürKommunkationenAufräumen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        /// <summary>
        /// The umlaut stays in the literal, so lookups must use the exact spelling
        /// "AnzahlZuLöschendeKommunikationen".
        /// </summary>
        public static string AnzahlZuLöschendeKommunikationen { get { return "AnzahlZuLöschendeKommunikationen"; } }
        public static string ZuLöschendeKommunikationen { get { return "ZuLöschendeKommunikationen"; } }
        /// <summary>
        /// This literal carries ö and ä; a comparison with an ASCII form written with oe or ae
        /// fails.
        /// </summary>
        public static string LöschungBestätigt { get { return "LöschungBestätigt"; } }
        public static string SelektierteKommunikation { get { return "SelektierteKommunikation"; } }
    }

}
