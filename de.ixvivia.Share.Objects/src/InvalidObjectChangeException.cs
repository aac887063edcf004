using System;

namespace de.ixvivia.Share.Objects;

/// <summary>
/// Thrown when a data object names a referenced object (by its Loid) that does not exist.
/// </summary>
public class InvalidObjectChangeException(string reference) : Exception(reference + " names no existing object");
