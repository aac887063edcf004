/*
 * Supplies string keys as literals equal to their identifiers. A same-named class in
 * Names.FormViews exists, so code with both namespaces in scope needs qualification.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Zeitdauer
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Datenbanksicherung => "Datenbanksicherung";

    /// <summary>
    /// Jahre through Sekunden are six separate keys, and no conversion between units happens here.
    /// </summary>
    public static string Jahre => "Jahre";

    public static string Monate => "Monate";

    public static string Tage => "Tage";

    public static string Stunden => "Stunden";

    public static string Minuten => "Minuten";

    public static string Sekunden => "Sekunden";

    public static string Anzeige => "Anzeige";

}
