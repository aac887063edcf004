/*
 * Each static getter returns a literal equal to its property name, e.g. DatumVon returns
 * "DatumVon"; renaming a property leaves its literal unchanged, so both must be edited together.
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
        /// <summary>
        /// Inside this class Organisation binds to this property, hiding the Organisation class of
        /// this namespace.
        /// </summary>
        public static string Organisation { get { return "Organisation"; } }
        /// <summary>
        /// The ö stays in "MöglicheAnsprechpersonen", as does the ä in "EingängeAnzeigen" and
        /// "AusgängeAnzeigen"; ASCII spellings do not match.
        /// </summary>
        public static string MöglicheAnsprechpersonen { get { return "MöglicheAnsprechpersonen"; } }
        public static string Ansprechperson { get { return "Ansprechperson"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        /// <summary>
        /// DatumVon and DatumBis are only names here; these getters do no range or date check.
        /// </summary>
        public static string DatumVon { get { return "DatumVon"; } }
        public static string DatumBis { get { return "DatumBis"; } }
        public static string EingängeAnzeigen { get { return "EingängeAnzeigen"; } }
        public static string AusgängeAnzeigen { get { return "AusgängeAnzeigen"; } }
        public static string InterneAnzeigen { get { return "InterneAnzeigen"; } }
        public static string AuchAusgeblendeteAnzeigen { get { return "AuchAusgeblendeteAnzeigen"; } }
        public static string AlleTrefferAnzeigen { get { return "AlleTrefferAnzeigen"; } }
        public static string Kommunikationen { get { return "Kommunikationen"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string SelektierteKommunikation { get { return "SelektierteKommunikation"; } }
    }
}
