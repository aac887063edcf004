/*
 * Names the application types administration form; the trailing underscore avoids a member sharing
 * its class name.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfApplicationTypes
{
    public static string AdministrationOfApplicationTypes_ => "administration of application types";
}
