/*
 * Supplies string keys as literals equal to their identifiers. Each getter is expression-bodied,
 * keeps no backing field and returns the same literal on every call.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Datenbankinstanz
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    /// <summary>
    /// Organisation and Server are also class names in this namespace. Within this class the simple
    /// names bind to these properties, so code here must qualify the classes.
    /// </summary>
    public static string Organisation => "Organisation";

    public static string ErlaubteServer => "ErlaubteServer";

    public static string Server => "Server";

    public static string Servername => "Servername";

    public static string Instanzname => "Instanzname";

    public static string IntegrierteSicherheit => "IntegrierteSicherheit";

    public static string AuthentifizierungErforderlich => "AuthentifizierungErforderlich";

    public static string Benutzername => "Benutzername";

    /// <summary>
    /// Only the key text lives here: the getter returns the name "Passwort", never a stored value.
    /// </summary>
    public static string Passwort => "Passwort";

    public static string Anzeige => "Anzeige";

    public static string DatenbanknamenSuchbegriff => "DatenbanknamenSuchbegriff";

    public static string DatenbanknamenAnzeige => "DatenbanknamenAnzeige";

    public static string Datenbanknamen => "Datenbanknamen";

    public static string AusgewählterDatenbankname => "AusgewählterDatenbankname";

}
