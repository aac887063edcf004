/*
 * Holds the attribute names for AdministrationOfTableViews as read-only static strings. Each value
 * is the property's own name, so code can write AdministrationOfTableViews.Owner instead of a
 * literal, and a misspelt name fails to compile.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfTableViews
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Owner { get; } = "Owner";
        public static string SearchString { get; } = "SearchString";
        /// <summary>
        /// Inside this class the simple name Entity binds to this property, so the sibling Entity
        /// class must be qualified here.
        /// </summary>
        public static string Entity { get; } = "Entity";
        public static string UserMessage { get; } = "UserMessage";
        public static string TableViews { get; } = "TableViews";
        public static string SelectedTableView { get; } = "SelectedTableView";
    }
}
