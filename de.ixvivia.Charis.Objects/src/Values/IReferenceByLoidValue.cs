/*
 * Exposes a read-only nullable Guid, so implementers may return null.
 */
using System;

namespace de.ixvivia.Charis.Objects.Values;

public interface IReferenceByLoidValue {
    public Guid? Loid {get;}
}
