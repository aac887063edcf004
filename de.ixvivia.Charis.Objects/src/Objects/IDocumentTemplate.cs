/*
 * Declares the callback receiving a document template's old and new entity.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Abstract;

    internal interface IDocumentTemplate
    {
        void EntityChanged(Object previousValue, Object newValue);
    }
}
