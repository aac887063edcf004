using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a parameter record carrying a single file.
/// </summary>
public static class ParameterForFile
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String File { get { return "File"; } }
}
