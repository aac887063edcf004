/*
 * Offers one EventHandler event, whose arguments are typed only as EventArgs.
 */
using System;

namespace de.ixvivia.Charis.Objects.Values;

public interface IReferenceableLoidsHolder {
    event EventHandler ReferenceableLoidsUpdated;
}
