using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of the administration record for users. Renaming a value breaks every lookup that
/// uses the old text.
/// </summary>
public static class AdministrationOfUsers
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Owner { get { return "Owner"; } }
    public static String Users { get { return "Users"; } }
}
