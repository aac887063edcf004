/*
 * Supplies string keys as literals matching their identifiers exactly. Renaming a property leaves
 * its literal unchanged unless the literal is edited too.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Datenbanksicherung
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string OwnerDatenbankname => "OwnerDatenbankname";

    public static string Aktiv => "Aktiv";

    public static string AufServer => "AufServer";

    public static string Nach => "Nach";

    public static string Wiederholungsintervall => "Wiederholungsintervall";

    public static string Zugangsdaten => "Zugangsdaten";

    public static string LetzteAutomatischeSicherungAm => "LetzteAutomatischeSicherungAm";

    public static string Anzeige => "Anzeige";

    public static string Zielverzeichnis => "Zielverzeichnis";

    /// <summary>
    /// These two keys are plain text like all the others. Nothing in this class enforces any
    /// maximum; it only supplies the names.
    /// </summary>
    public static string MaximaleAnzahlDateienImZielverzeichnis => "MaximaleAnzahlDateienImZielverzeichnis";

    public static string MaximaleAnzahlMegabytesImZielverzeichnis => "MaximaleAnzahlMegabytesImZielverzeichnis";

}
