/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * Quelldatenbank yields "Quelldatenbank".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class ParameterFürDatenbankumzug
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Inside this class, a bare Lösung means this property. Code here must write the class
        /// Lösung with its namespace to reach it.
        /// </summary>
        public static string Lösung { get { return "Lösung"; } }
        public static string Quelldatenbank { get { return "Quelldatenbank"; } }
        public static string Zieldatenbank { get { return "Zieldatenbank"; } }
    }
}
