// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for MigrationTask. Name, TechnicalName, ClassName and Description
    /// are four independent strings, each equal to its property name, so lookups must use this
    /// exact casing.
    /// </summary>
    public static class MigrationTask
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Name => "Name";
        public static string TechnicalName => "TechnicalName";
        public static string ClassName => "ClassName";
        public static string Description => "Description";
    }
}
