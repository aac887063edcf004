/*
 * Holds the lower-case label of the document template form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class DocumentTemplate
{
    public static string DocumentTemplate_ => "document template";
}
