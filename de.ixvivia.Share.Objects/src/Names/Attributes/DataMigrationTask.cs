/*
 * Names the attributes of DataMigrationTask as string keys equal to the property names, starting
 * with Id, Loid, CreatedOn, UpdatedOn and SortKey, the five keys every attribute class here opens
 * with.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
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
