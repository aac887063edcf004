/*
 * Supplies string keys whose literals equal their identifiers, umlauts included. The file name
 * spells the ü of the class name as an underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class ParameterFürDatenbanksicherungErstellen
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string DatenbanknameQuelle => "DatenbanknameQuelle";

    /// <summary>
    /// DatumAnhängen and UhrzeitAnhängen carry an umlaut, so an ASCII spelling with ae will not
    /// match these keys.
    /// </summary>
    public static string DatumAnhängen => "DatumAnhängen";

    public static string UhrzeitAnhängen => "UhrzeitAnhängen";

    public static string Dateiname => "Dateiname";

    public static string NurSelektierteDatenbank => "NurSelektierteDatenbank";

    public static string AlleDatenbanken => "AlleDatenbanken";

    public static string ImportierenIn => "ImportierenIn";

    public static string MöglicheDatenbanknamenZiel => "MöglicheDatenbanknamenZiel";

    public static string DatenbanknameZiel => "DatenbanknameZiel";

    /// <summary>
    /// ZugangsdatenQuelle and ZugangsdatenZiel are keys separate from any single Zugangsdaten key.
    /// </summary>
    public static string ZugangsdatenQuelle => "ZugangsdatenQuelle";

    public static string ZugangsdatenZiel => "ZugangsdatenZiel";

}
