/*
 * Exposes a referenced Loid as nullable Guid, so implementers may return null.
 */
using System;

namespace de.ixvivia.Charis.Objects.Values
{
	public interface IReferenceByLoidValue
	{
		Guid? Loid { get; }
	}
}
