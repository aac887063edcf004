/*
 * The only member is a callback that receives the previous and new entity as Abstract.Object.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IDocumentTemplate
{
    void EntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
}
