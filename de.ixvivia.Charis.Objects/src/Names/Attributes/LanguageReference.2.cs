using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a language reference record, linking a configuration to one language.
/// </summary>
public static class LanguageReference
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String LanguageConfiguration { get { return "LanguageConfiguration"; } }
    public static String Language { get { return "Language"; } }
}
