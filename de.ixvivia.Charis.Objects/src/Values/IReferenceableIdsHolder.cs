/*
 * Offers one plain EventHandler event, whose handlers receive a sender and EventArgs.
 */
using System;

namespace de.ixvivia.Charis.Objects.Values;

public interface IReferenceableIdsHolder {
    event EventHandler ReferenceableIdsUpdated;
}
