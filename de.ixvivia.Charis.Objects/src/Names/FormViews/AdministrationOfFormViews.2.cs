/*
 * Holds the lower-case label of the form views administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfFormViews
{
    public static string AdministrationOfFormViews_ => "administration of form views";
}
