/*
 * Supplies string keys, each getter returning a literal equal to its own identifier. Name is the
 * only key after SortKey.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Privilege
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Name => "Name";

}
