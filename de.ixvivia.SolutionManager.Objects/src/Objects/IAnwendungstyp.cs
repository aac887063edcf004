namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// An application type declares no members of its own.
	/// </summary>
	internal interface IAnwendungstyp
	{
	}
}
