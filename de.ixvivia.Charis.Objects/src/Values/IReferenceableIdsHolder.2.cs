/*
 * The plain EventHandler carries no payload, so subscribers must re-read the ids themselves.
 */
using System; // Required for EventHandler

namespace de.ixvivia.Charis.Objects.Values
{
	public interface IReferenceableIdsHolder
	{
		event EventHandler ReferenceableIdsUpdated;
	}
}
