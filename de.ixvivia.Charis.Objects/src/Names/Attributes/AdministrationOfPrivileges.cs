/*
 * Privilege administration attribute names, each a nameof result identical to its property.
 * Privileges returns "Privileges", and renaming the property renames the value.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfPrivileges
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string Privileges => nameof(Privileges);

        public static string SelectedPrivilege => nameof(SelectedPrivilege);
    }
}
