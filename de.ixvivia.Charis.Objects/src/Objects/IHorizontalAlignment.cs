namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// HorizontalAlignment has no change hooks, value methods or commands of its own.
/// </summary>
internal interface IHorizontalAlignment {
}
