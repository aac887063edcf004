namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// ApplicationTypeReference has no change hooks, value methods or commands of its own.
/// </summary>
internal interface IApplicationTypeReference {
}
