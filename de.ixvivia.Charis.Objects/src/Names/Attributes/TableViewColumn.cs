// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for TableViewColumn, each a getter-only property returning a
    /// literal identical to its name. Several strings repeat other class names here, such as
    /// HorizontalAlignment, SortingDirection and WidgetType. A string alone therefore does not say
    /// which entity it belongs to.
    /// </summary>
    public static class TableViewColumn
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string TableView => "TableView";
        public static string Entity => "Entity";
        public static string Attribute => "Attribute";
        public static string Name => "Name";
        public static string Name_de => "Name_de";
        public static string ReferencedEntity => "ReferencedEntity";
        public static string EmbeddedTableView => "EmbeddedTableView";
        public static string AllowedWidgetTypes => "AllowedWidgetTypes";
        public static string WidgetType => "WidgetType";
        public static string WidgetClass => "WidgetClass";
        public static string Comment => "Comment";
        public static string ExampleValue => "ExampleValue";
        /// <summary>
        /// Width and FixedWidth are two independent names.
        /// </summary>
        public static string Width => "Width";
        public static string FixedWidth => "FixedWidth";
        public static string FormatString => "FormatString";
        public static string HorizontalAlignment => "HorizontalAlignment";
        /// <summary>
        /// HasOwnWidth, IsNameEnabled and IsEmbeddedTableViewEnabled pair by spelling with Width,
        /// Name and EmbeddedTableView. Nothing in this class enforces that link.
        /// </summary>
        public static string HasOwnWidth => "HasOwnWidth";
        public static string IsNameEnabled => "IsNameEnabled";
        public static string IsEmbeddedTableViewEnabled => "IsEmbeddedTableViewEnabled";
        public static string SortingDirection => "SortingDirection";
        /// <summary>
        /// Invisible is its own name, distinct from the Hidden name declared by TableView.
        /// </summary>
        public static string Invisible => "Invisible";
        public static string BackgroundColor => "BackgroundColor";
        public static string ForegroundColor => "ForegroundColor";
    }
}
