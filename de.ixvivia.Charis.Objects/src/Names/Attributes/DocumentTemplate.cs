/*
 * Holds the attribute names for DocumentTemplate. Inside this class, Entity binds to the property
 * rather than the sibling Entity class.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class DocumentTemplate
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Entity { get; } = "Entity";
        public static string Name { get; } = "Name";
        public static string HtmlTemplate { get; } = "HtmlTemplate";
    }
}
