/*
 * Supplies one string key per attribute name. Each property returns its own name, so Aktiv yields
 * "Aktiv".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class ÜberwachterDienst
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Inside this class, a bare Lösung means this property, so the class Lösung must be
        /// written with its namespace here.
        /// </summary>
        public static string Lösung { get { return "Lösung"; } }
        public static string Aktiv { get { return "Aktiv"; } }
        public static string ErlaubteDienstkonfigurationen { get { return "ErlaubteDienstkonfigurationen"; } }
        public static string Dienstkonfiguration { get { return "Dienstkonfiguration"; } }
        /// <summary>
        /// ZeitpunktDerLetztenOKStatusMeldung mixes upper-case OK into the name. Lookups must use
        /// that exact casing, since ordinal comparison is case-sensitive.
        /// </summary>
        public static string ZeitpunktDerLetztenOKStatusMeldung { get { return "ZeitpunktDerLetztenOKStatusMeldung"; } }
        public static string MaximaleAusfallzeitInMinuten { get { return "MaximaleAusfallzeitInMinuten"; } }
        /// <summary>
        /// IstMaximaleAusfallzeitÜberschritten and MaximaleAusfallzeitInMinuten are separate keys.
        /// This class holds only their names, not any value computed from them.
        /// </summary>
        public static string IstMaximaleAusfallzeitÜberschritten { get { return "IstMaximaleAusfallzeitÜberschritten"; } }
    }
}
