// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for HorizontalAlignment: the five shared names plus Name.
    /// TableViewColumn.HorizontalAlignment uses the same spelling as this class.
    /// </summary>
    public static class HorizontalAlignment
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Name => "Name";
    }
}
