/*
 * Supplies the attribute names for DataMigrationTask as static strings identical to their property
 * names, beginning with the five names common to all classes in this namespace.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class DataMigrationTask
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string ClassName { get; } = "ClassName";
        public static string Description { get; } = "Description";
    }
}
