/*
 * Supplies string keys with literals equal to their identifiers. Domäne keeps its umlaut, so
 * string comparisons against it must use that exact character.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Organisation
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Kurzform => "Kurzform";

    public static string Name => "Name";

    public static string Homepage => "Homepage";

    public static string Domäne => "Domäne";

    public static string Anzeige => "Anzeige";

}
