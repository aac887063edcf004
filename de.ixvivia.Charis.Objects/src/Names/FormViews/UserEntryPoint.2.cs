/*
 * Holds the lower-case label of the user entry point form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class UserEntryPoint
{
    public static string UserEntryPoint_ => "user entry point";
}
