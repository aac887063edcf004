/*
 * Supplies string keys whose literals equal their identifiers. The class name Lösung contains an
 * umlaut, which the file name spells as an underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Lösung
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    public static string Organisation => "Organisation";

    public static string Name => "Name";

    public static string Namensraum => "Namensraum";

    public static string VollständigerName => "VollständigerName";

}
