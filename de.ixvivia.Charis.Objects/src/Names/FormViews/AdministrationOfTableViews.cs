/*
 * Single literal title, suffixed with an underscore to avoid the enclosing class name.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfTableViews
    {
        public static string AdministrationOfTableViews_ => "administration of table views";
    }
}
