namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The configuration declares no members of its own.
	/// </summary>
	internal interface IKonfigurationSolutionManager
	{
	}
}
