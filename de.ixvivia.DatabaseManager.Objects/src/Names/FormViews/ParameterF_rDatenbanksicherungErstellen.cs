/*
 * Supplies a name with spaces and a variant that adds a section after " => "; the first property's
 * underscore avoids its class name, which C# bars.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class ParameterFürDatenbanksicherungErstellen
{
    public static string ParameterFürDatenbanksicherungErstellen_              { get; } = "Parameter für Datenbanksicherung erstellen";
    public static string ParameterFürDatenbanksicherungErstellenZugangsdaten   { get; } = "Parameter für Datenbanksicherung erstellen => Zugangsdaten";
}
