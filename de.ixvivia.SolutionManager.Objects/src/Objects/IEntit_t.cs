namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// An entity of a solution declares no members of its own.
	/// </summary>
	internal interface IEntität
	{
	}
}
