namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// ParameterForFolder has no change hooks, value methods or commands of its own.
/// </summary>
internal interface IParameterForFolder {
}
