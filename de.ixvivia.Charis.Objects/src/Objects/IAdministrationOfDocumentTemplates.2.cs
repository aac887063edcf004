/*
 * Document templates get five operations (open, create, delete, move up and move down); each is
 * given an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfDocumentTemplates
{
    string OpenDocumentTemplate(IObjectAdministration admin);
    string CreateDocumentTemplate(IObjectAdministration admin);
    string DeleteDocumentTemplate(IObjectAdministration admin);
    string MoveUpDocumentTemplate(IObjectAdministration admin);
    string MoveDownDocumentTemplate(IObjectAdministration admin);
}
