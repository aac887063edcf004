using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a language configuration record. Languages, AllowedLanguages and ActiveLanguages
/// are separate fields.
/// </summary>
public static class LanguageConfiguration
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Languages { get { return "Languages"; } }
    public static String AllowedLanguages { get { return "AllowedLanguages"; } }
    public static String BaseLanguage { get { return "BaseLanguage"; } }
    public static String ActiveLanguages { get { return "ActiveLanguages"; } }
}
