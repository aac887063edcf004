/*
 * Exposes get-only string keys, each a literal identical to its property name, with umlauts kept
 * in the text.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class ParameterFürKommunkationenAufräumen

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Suchbegriff { get { return "Suchbegriff"; } }

        /// <summary>
        /// Differs from ZuLöschendeKommunikationen below only by the Anzahl prefix; the two are
        /// separate keys, and both keep the ö in their literals.
        /// </summary>
        public static string AnzahlZuLöschendeKommunikationen { get { return "AnzahlZuLöschendeKommunikationen"; } }

        public static string ZuLöschendeKommunikationen { get { return "ZuLöschendeKommunikationen"; } }

        public static string LöschungBestätigt { get { return "LöschungBestätigt"; } }

    }
}
