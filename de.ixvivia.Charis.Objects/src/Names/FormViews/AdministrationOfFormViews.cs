/*
 * One fixed title, named with a trailing underscore so that it differs from its class.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfFormViews
    {
        public static string AdministrationOfFormViews_ => "administration of form views";
    }
}
