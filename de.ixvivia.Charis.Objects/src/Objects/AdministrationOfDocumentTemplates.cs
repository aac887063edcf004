/*
 * Declares the concrete type; all of its members are inherited from
 * AdministrationOfDocumentTemplatesBase.
 */
namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfDocumentTemplates : AdministrationOfDocumentTemplatesBase
{
}
