/*
 * Supplies string keys with literals equal to their identifiers. The Datenbankname key hides this
 * namespace's Datenbankname class inside this class, so code here must qualify that class.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class ParameterFürVonSicherungWiederherstellen
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Datenbankname => "Datenbankname";

    public static string MöglicheDateinamen => "MöglicheDateinamen";

    public static string Dateiname => "Dateiname";

    public static string MöglicheZieldatenbanknamen => "MöglicheZieldatenbanknamen";

    public static string Zieldatenbankname => "Zieldatenbankname";

    public static string Zugangsdaten => "Zugangsdaten";

}
