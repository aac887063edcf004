/*
 * Holds the lower-case label of the attribute types administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfAttributeTypes
{
    public static string AdministrationOfAttributeTypes_ => "administration of attribute types";
}
