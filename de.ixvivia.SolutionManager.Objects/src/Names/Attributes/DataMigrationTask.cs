/*
 * Holds constant attribute name strings whose values equal their property names. Because they are
 * literals rather than nameof, renaming a property keeps the old string.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class DataMigrationTask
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
