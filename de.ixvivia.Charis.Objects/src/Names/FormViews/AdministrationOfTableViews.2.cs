/*
 * Holds the lower-case label of the table views administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfTableViews
{
    public static string AdministrationOfTableViews_ => "administration of table views";
}
