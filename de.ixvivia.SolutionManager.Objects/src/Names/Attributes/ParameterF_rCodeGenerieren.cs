/*
 * Supplies one string key per attribute name, each equal to its own property name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class ParameterFürCodeGenerieren
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// These two return the same strings as the like-named members of Lösung.
        /// </summary>
        public static string SwiftModellGenerieren { get { return "SwiftModellGenerieren"; } }
        public static string ZielordnerFürSwiftModell { get { return "ZielordnerFürSwiftModell"; } }
    }
}
