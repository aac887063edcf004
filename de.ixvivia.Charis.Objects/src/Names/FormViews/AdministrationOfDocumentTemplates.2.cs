/*
 * Holds the lower-case label of the document templates administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfDocumentTemplates
{
    public static string AdministrationOfDocumentTemplates_ => "administration of document templates";
}
