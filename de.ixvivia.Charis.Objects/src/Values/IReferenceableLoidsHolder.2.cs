/*
 * The plain EventHandler carries no payload, so subscribers must re-read the loids themselves.
 */
using System; // Required for EventHandler

namespace de.ixvivia.Charis.Objects.Values
{
	public interface IReferenceableLoidsHolder
	{
		event EventHandler ReferenceableLoidsUpdated;
	}
}
