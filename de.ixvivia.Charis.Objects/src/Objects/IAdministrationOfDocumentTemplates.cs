/*
 * Declares operations on document templates that open, create, delete or move one template up or
 * down; each receives the object administration and returns a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfDocumentTemplates
    {
        string OpenDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject);

        string CreateDocumentTemplate(IObjectAdministration admin);

        string DeleteDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject);

        string MoveUpDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject);

        string MoveDownDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject);
    }
}
