/*
 * Holds the attribute names of the entities administration object as static properties whose
 * values equal their own names. Beyond the six shared keys it names the search string, user
 * message, entity list, filtered list, dirty-object count and selected entity.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfEntities
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string SearchString => "SearchString";
    public static string UserMessage => "UserMessage";
    public static string Entities => "Entities";
    public static string FilteredEntities => "FilteredEntities";
    public static string NumberOfDirtyObjects => "NumberOfDirtyObjects";
    public static string SelectedEntity => "SelectedEntity";
}
