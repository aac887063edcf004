namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// A document declares no members of its own.
	/// </summary>
	internal interface IDokument
	{
	}
}
