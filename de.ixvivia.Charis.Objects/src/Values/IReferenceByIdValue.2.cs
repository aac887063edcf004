/*
 * Exposes a referenced Id as nullable int, so implementers may return null.
 */
namespace de.ixvivia.Charis.Objects.Values
{
	public interface IReferenceByIdValue
	{
		int? Id { get; }
	}
}
