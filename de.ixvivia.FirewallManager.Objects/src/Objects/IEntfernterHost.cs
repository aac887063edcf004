namespace de.ixvivia.FirewallManager.Objects.Objects;

/// <summary>
/// EntfernterHost has no change hooks, value methods or commands of its own.
/// </summary>
internal interface IEntfernterHost
{
}
