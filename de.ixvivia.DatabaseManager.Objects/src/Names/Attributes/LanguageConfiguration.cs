/*
 * Supplies string keys as literals equal to their identifiers.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class LanguageConfiguration
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    /// <summary>
    /// Languages, AllowedLanguages and ActiveLanguages are three distinct keys; only their text is
    /// defined here.
    /// </summary>
    public static string Languages => "Languages";

    public static string AllowedLanguages => "AllowedLanguages";

    public static string BaseLanguage => "BaseLanguage";

    public static string ActiveLanguages => "ActiveLanguages";

}
