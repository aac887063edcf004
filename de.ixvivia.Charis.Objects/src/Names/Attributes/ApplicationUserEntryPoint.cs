/*
 * Holds the attribute names for ApplicationUserEntryPoint. Inside this class, Application and
 * UserEntryPoint name these properties, so the sibling Application class needs qualifying here.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class ApplicationUserEntryPoint
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Application { get; } = "Application";
        public static string UserEntryPoint { get; } = "UserEntryPoint";
    }
}
