using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a language record.
/// </summary>
public static class Language
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String IsoCode { get { return "IsoCode"; } }
    /// <summary>
    /// IsoCodeSuffix is a separate field from IsoCode and needs its own entry.
    /// </summary>
    public static String IsoCodeSuffix { get { return "IsoCodeSuffix"; } }
}
