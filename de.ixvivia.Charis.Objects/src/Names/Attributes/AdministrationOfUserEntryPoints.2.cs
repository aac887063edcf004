using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of the administration record for user entry points. Values must stay equal to the
/// field names used by bindings.
/// </summary>
public static class AdministrationOfUserEntryPoints
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Owner { get { return "Owner"; } }
    public static String UserEntryPoints { get { return "UserEntryPoints"; } }
    /// <summary>
    /// Kept apart from UserEntryPoints: this names the single chosen entry point, not the list.
    /// </summary>
    public static String SelectedUserEntryPoint { get { return "SelectedUserEntryPoint"; } }
}
