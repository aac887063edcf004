namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The application type list declares no members of its own.
	/// </summary>
	internal interface IVerwaltungVonAnwendungstypen
	{
	}
}
