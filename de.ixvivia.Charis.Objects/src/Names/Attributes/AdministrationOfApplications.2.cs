/*
 * Gives the attribute names of the applications administration object; every property returns a
 * literal spelled exactly like the property itself.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfApplications
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string Applications => "Applications";
}
