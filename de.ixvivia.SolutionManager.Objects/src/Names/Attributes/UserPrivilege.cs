/*
 * Supplies one string key per attribute name, each equal to its own property name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class UserPrivilege
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Inside this class, User and Privilege name these properties, so the like-named classes
        /// must be written with their namespace here.
        /// </summary>
        public static string User { get { return "User"; } }
        public static string Privilege { get { return "Privilege"; } }
    }
}
