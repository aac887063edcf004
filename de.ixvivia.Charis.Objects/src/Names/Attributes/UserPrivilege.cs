// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for UserPrivilege.
    /// </summary>
    public static class UserPrivilege
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string User => "User";
        /// <summary>
        /// AddPropertyPrivilegeRefToUserPrivilege matches attributes against Privilege and
        /// PrivilegeRef here. It creates PrivilegeRef if absent and flags Privilege obsolete, so
        /// both strings must keep their exact text.
        /// </summary>
        public static string Privilege => "Privilege";
        public static string PrivilegeRef => "PrivilegeRef";
    }
}
