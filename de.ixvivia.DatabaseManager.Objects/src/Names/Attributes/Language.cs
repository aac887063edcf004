/*
 * Supplies string keys with literals equal to their identifiers. IsoCode and IsoCodeSuffix are
 * separate keys, not one combined value.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Language
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Name => "Name";

    public static string IsoCode => "IsoCode";

    public static string IsoCodeSuffix => "IsoCodeSuffix";

}
