/*
 * Supplies one string key per attribute name, each equal to its own property name, so
 * Privilege.Name yields "Name".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Privilege
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Name { get { return "Name"; } }
    }
}
