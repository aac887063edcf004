/*
 * Gives AdministrationOfUsers its attribute names as strings. Like its siblings, it starts with
 * Id, Loid, CreatedOn, UpdatedOn and SortKey, then adds names specific to this class.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfUsers
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Owner { get; } = "Owner";
        public static string Users { get; } = "Users";
        public static string SelectedUser { get; } = "SelectedUser";
    }
}
