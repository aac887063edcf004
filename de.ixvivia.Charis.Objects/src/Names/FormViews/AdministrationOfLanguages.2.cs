/*
 * Holds the lower-case label of the languages administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfLanguages
{
    public static string AdministrationOfLanguages_ => "administration of languages";
}
