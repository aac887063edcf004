/*
 * Returns the literal "administration of entities"; the underscore avoids the class-name clash.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfEntities
    {
        public static string AdministrationOfEntities_ => "administration of entities";
    }
}
