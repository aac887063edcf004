/*
 * Exposes a read-only nullable integer Id, so null is a possible value.
 */
namespace de.ixvivia.Charis.Objects.Values;

public interface IReferenceByIdValue {
    public int? Id {get;}
}
