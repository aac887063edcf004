/*
 * Each static getter returns its own name as a string literal.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class UserPrivilege
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Within this class User and Privilege bind to these properties, hiding the User and
        /// Privilege classes of this namespace.
        /// </summary>
        public static string User { get { return "User"; } }
        public static string Privilege { get { return "Privilege"; } }
        public static string PrivilegeRef { get { return "PrivilegeRef"; } }
    }
}
