namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The parameters for generating code declare no members of their own.
	/// </summary>
	internal interface IParameterFürCodeGenerieren
	{
	}
}
