/*
 * Supplies string keys, each literal equal to its identifier, with the umlauts in the ParameterFür
 * keys kept.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Datenbankzugangsdaten
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    /// <summary>
    /// Datenbank shares its name with the Datenbank class in this namespace. Inside this class the
    /// simple name refers to this property.
    /// </summary>
    public static string Datenbank => "Datenbank";

    public static string DatenbanksicherungOwner => "DatenbanksicherungOwner";

    public static string ParameterFürDatenbanksicherungErstellenQuelle => "ParameterFürDatenbanksicherungErstellenQuelle";

    public static string ParameterFürDatenbanksicherungErstellenZiel => "ParameterFürDatenbanksicherungErstellenZiel";

    public static string ParameterFürVonSicherungWiederherstellen => "ParameterFürVonSicherungWiederherstellen";

    public static string Servername => "Servername";

    public static string Instanzname => "Instanzname";

    public static string IntegrierteSicherheit => "IntegrierteSicherheit";

    public static string AuthentifizierungErforderlich => "AuthentifizierungErforderlich";

    public static string Benutzername => "Benutzername";

    public static string Passwort => "Passwort";

    /// <summary>
    /// Likewise, Datenbankname hides the Datenbankname class within this class, so referring to
    /// that class from here needs its namespace.
    /// </summary>
    public static string Datenbankname => "Datenbankname";

    public static string Anzeige => "Anzeige";

}
