/*
 * Holds the lower-case label of the entities administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfEntities
{
    public static string AdministrationOfEntities_ => "administration of entities";
}
