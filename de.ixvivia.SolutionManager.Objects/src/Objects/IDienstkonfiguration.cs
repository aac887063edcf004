namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// A service configuration declares no members of its own.
	/// </summary>
	internal interface IDienstkonfiguration
	{
	}
}
