/*
 * Supplies one string key per AdministrationOfLanguages property. Each getter returns a literal
 * equal to its own identifier, not to the CSV header text, so this class gives "Id" where the
 * record's header is "ID".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class AdministrationOfLanguages
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Sprachen => "Sprachen";

}
