/*
 * Supplies the plain name plus one variant with a section after " => "; the underscore keeps the
 * first property's name apart from its class's name.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Datenbankzugangsdaten
{
    public static string Datenbankzugangsdaten_                                { get; } = "Datenbankzugangsdaten";
    public static string DatenbankzugangsdatenNurZugangsdaten                  { get; } = "Datenbankzugangsdaten => Nur Zugangsdaten";
}
