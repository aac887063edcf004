// ReSharper disable once CheckNamespace
namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <inheritdoc />
public class VerwaltungVonSpaltenkonfigurationen : VerwaltungVonSpaltenkonfigurationenBase, IVerwaltungVonSpaltenkonfigurationen
{
}
