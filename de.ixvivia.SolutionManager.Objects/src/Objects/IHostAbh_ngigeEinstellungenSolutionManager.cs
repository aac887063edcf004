namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Host-dependent settings declare no members of their own.
	/// </summary>
	internal interface IHostAbhängigeEinstellungenSolutionManager
	{
	}
}
