/*
 * Holds the attribute names for ColumnConfiguration. Each string matches its property name exactly
 * and is set once when the type initializes.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class ColumnConfiguration
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string UserLoid { get; } = "UserLoid";
        public static string TableLoid { get; } = "TableLoid";
        /// <summary>
        /// The value is "Fieldname" with a lowercase n, as written. A case-sensitive lookup using
        /// "FieldName" would not match it.
        /// </summary>
        public static string Fieldname { get; } = "Fieldname";
        public static string Width { get; } = "Width";
        public static string UserName { get; } = "UserName";
        public static string EntityNameOfTableView { get; } = "EntityNameOfTableView";
        public static string TableViewName { get; } = "TableViewName";
    }
}
