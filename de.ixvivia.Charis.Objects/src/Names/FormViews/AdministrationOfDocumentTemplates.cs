/*
 * Single title string with an underscore suffix, because a member may not repeat its class name.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfDocumentTemplates
    {
        public static string AdministrationOfDocumentTemplates_ => "administration of document templates";
    }
}
