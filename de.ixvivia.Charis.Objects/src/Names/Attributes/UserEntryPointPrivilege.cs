// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for UserEntryPointPrivilege. Like UserPrivilege it declares both
    /// Privilege and PrivilegeRef, but AddPropertyPrivilegeRefToUserPrivilege works only on the
    /// UserPrivilege entity.
    /// </summary>
    public static class UserEntryPointPrivilege
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string UserEntryPoint => "UserEntryPoint";
        public static string Privilege => "Privilege";
        public static string PrivilegeRef => "PrivilegeRef";
    }
}
