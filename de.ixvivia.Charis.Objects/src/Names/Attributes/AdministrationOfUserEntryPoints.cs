/*
 * Lists the attribute names for AdministrationOfUserEntryPoints. Each is a get-only auto-property,
 * set once when the type initializes to text equal to its own name, with no setter to change it
 * afterwards.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfUserEntryPoints
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Owner { get; } = "Owner";
        public static string UserEntryPoints { get; } = "UserEntryPoints";
        public static string SelectedUserEntryPoint { get; } = "SelectedUserEntryPoint";
    }
}
