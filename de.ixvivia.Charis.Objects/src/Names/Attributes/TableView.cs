// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for TableView. The strings are attribute names, not data, so this
    /// static class holds no state for any view.
    /// </summary>
    public static class TableView
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Entity => "Entity";
        public static string Name => "Name";
        /// <summary>
        /// ColorAttributes is a separate name from ForegroundColor and BackgroundColor.
        /// TableViewColumn declares its own ForegroundColor and BackgroundColor with identical
        /// strings, so the same text names attributes on both entities.
        /// </summary>
        public static string ColorAttributes => "ColorAttributes";
        public static string ForegroundColor => "ForegroundColor";
        public static string BackgroundColor => "BackgroundColor";
        public static string Comment => "Comment";
        public static string Columns => "Columns";
        public static string DynamicRowHeight => "DynamicRowHeight";
        public static string AlwaysShowSearchField => "AlwaysShowSearchField";
        public static string Hidden => "Hidden";
        public static string SelectedTableViewColumn => "SelectedTableViewColumn";
    }
}
