namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The parameters for a database move declare no members of their own.
	/// </summary>
	internal interface IParameterFürDatenbankumzug
	{
	}
}
