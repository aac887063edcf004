/*
 * Supplies string keys whose getters each return a literal identical to the getter's identifier,
 * so nameof on a property yields the same text as reading it.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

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
