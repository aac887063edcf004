namespace de.ixvivia.Assist.Objects.Objects;

/// <summary>
/// A notice for the user: the actions catch it and return its message instead of going on.
/// </summary>
public class InfoException(string message) : Exception(message);
