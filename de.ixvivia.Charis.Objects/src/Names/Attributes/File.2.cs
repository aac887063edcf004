using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a file record.
/// </summary>
public static class File
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String Extension { get { return "Extension"; } }
    public static String Size { get { return "Size"; } }
    /// <summary>
    /// The lower-case "n" in Fullname is part of the field name; FormView spells it the same way.
    /// </summary>
    public static String Fullname { get { return "Fullname"; } }
    public static String Content { get { return "Content"; } }
}
