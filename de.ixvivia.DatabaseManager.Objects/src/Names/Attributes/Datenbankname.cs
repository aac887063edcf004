/*
 * Supplies string keys, each literal equal to its identifier. The Datenbankinstanz key hides the
 * class of that name inside this class.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Datenbankname
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Datenbankinstanz => "Datenbankinstanz";

    public static string Name => "Name";

    public static string Datenbanksicherungen => "Datenbanksicherungen";

}
