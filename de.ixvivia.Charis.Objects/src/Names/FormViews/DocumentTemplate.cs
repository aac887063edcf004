/*
 * Single lowercase title string for the document template form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class DocumentTemplate
    {
        public static string DocumentTemplate_ => "document template";
    }
}
