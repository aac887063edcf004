/*
 * Holds attribute names for the languages administration object as static properties whose literal
 * values equal the property names.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfLanguages
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string Languages => "Languages";
}
