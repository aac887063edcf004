/*
 * Supplies twenty read-only string keys, each a literal equal to its property name; as properties,
 * not const fields, they cannot be switch case labels or attribute arguments.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonKommunikationen

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Owner { get { return "Owner"; } }

        public static string Postfach { get { return "Postfach"; } }

        public static string Organisation { get { return "Organisation"; } }

        /// <summary>
        /// MöglicheAnsprechpersonen and Ansprechperson are distinct keys; the first keeps its ö, so
        /// ASCII spellings would not match.
        /// </summary>
        public static string MöglicheAnsprechpersonen { get { return "MöglicheAnsprechpersonen"; } }

        public static string Ansprechperson { get { return "Ansprechperson"; } }

        public static string Suchbegriff { get { return "Suchbegriff"; } }

        /// <summary>
        /// Only key names here; no date values or range checks.
        /// </summary>
        public static string DatumVon { get { return "DatumVon"; } }

        public static string DatumBis { get { return "DatumBis"; } }

        public static string EingängeAnzeigen { get { return "EingängeAnzeigen"; } }

        public static string AusgängeAnzeigen { get { return "AusgängeAnzeigen"; } }

        public static string InterneAnzeigen { get { return "InterneAnzeigen"; } }

        public static string AuchAusgeblendeteAnzeigen { get { return "AuchAusgeblendeteAnzeigen"; } }

        public static string AlleTrefferAnzeigen { get { return "AlleTrefferAnzeigen"; } }

        public static string Kommunikationen { get { return "Kommunikationen"; } }

        /// <summary>
        /// Distinct from the five keys ending in Anzeigen above; each is its own exact string.
        /// </summary>
        public static string Anzeige { get { return "Anzeige"; } }

    }
}
