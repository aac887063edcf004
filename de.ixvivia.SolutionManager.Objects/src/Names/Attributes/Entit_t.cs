/*
 * Provides constant attribute name strings matching their property names. The Lösung literal keeps
 * its umlaut and must be compared using that character.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Entität
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Lösung => "Lösung";
        public static string Name => "Name";
        public static string TechnischerName => "TechnischerName";
    }
}
