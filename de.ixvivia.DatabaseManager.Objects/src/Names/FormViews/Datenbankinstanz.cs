/*
 * Supplies the plain name and three variants that add a section after " => "; the first property
 * needs its underscore because C# bars a member named like its class.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Datenbankinstanz
{
    public static string Datenbankinstanz_                                     { get; } = "Datenbankinstanz";
    public static string DatenbankinstanzKopfdaten                             { get; } = "Datenbankinstanz => Kopfdaten";
    public static string DatenbankinstanzDatenbanknamen                        { get; } = "Datenbankinstanz => Datenbanknamen";
    public static string DatenbankinstanzZugangsdaten                          { get; } = "Datenbankinstanz => Zugangsdaten";
}
