namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Holds the attribute names of the form views administration object as static properties whose
/// values equal their own names. Beyond the six shared keys it names the search string, entity,
/// allowed privileges, chosen privilege, user message and form view list.
/// </summary>
public static class AdministrationOfFormViews
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string SearchString => "SearchString";
    public static string Entity => "Entity";
    public static string AllowedPrivileges => "AllowedPrivileges";
    public static string Privilege => "Privilege";
    public static string UserMessage => "UserMessage";
    public static string FormViews => "FormViews";
}
