/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * Organisation.Domäne yields "Domäne".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    /// <summary>
    /// The class name Organisation is also a property name in Lösung, Lösungsverweis, Server,
    /// VerwaltungVonLösungen and VerwaltungVonServer. Inside those classes, a bare Organisation
    /// refers to the property, not this class.
    /// </summary>
    public static class Organisation
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Kurzform { get { return "Kurzform"; } }
        public static string Name { get { return "Name"; } }
        public static string Homepage { get { return "Homepage"; } }
        public static string Domäne { get { return "Domäne"; } }
        public static string Namensraum { get { return "Namensraum"; } }
        /// <summary>
        /// Lösungen and AnzahlLösungen are separate keys. Lösungen here returns the same string as
        /// VerwaltungVonLösungen.Lösungen.
        /// </summary>
        public static string Lösungen { get { return "Lösungen"; } }
        public static string AnzahlLösungen { get { return "AnzahlLösungen"; } }
        public static string VordergrundfarbeInSolutionManager { get { return "VordergrundfarbeInSolutionManager"; } }
        public static string HintergrundfarbeInSolutionManager { get { return "HintergrundfarbeInSolutionManager"; } }
    }
}
