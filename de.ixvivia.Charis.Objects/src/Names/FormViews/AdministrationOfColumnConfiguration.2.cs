/*
 * Holds the lower-case label of the column configuration administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfColumnConfiguration
{
    public static string AdministrationOfColumnConfiguration_ => "administration of column configuration";
}
