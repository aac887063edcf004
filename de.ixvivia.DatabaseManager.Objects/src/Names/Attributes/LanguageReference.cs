/*
 * Supplies string keys. LanguageConfiguration and Language share names with classes in this
 * namespace and hide them inside this class.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class LanguageReference
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string LanguageConfiguration => "LanguageConfiguration";

    public static string Language => "Language";

}
