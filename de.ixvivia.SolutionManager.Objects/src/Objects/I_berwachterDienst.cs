using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The service configurations offered by the solution, and whether the maximum downtime is exceeded.
	/// </summary>
	internal interface IÜberwachterDienst
	{
		IList<Dienstkonfiguration> GetErlaubteDienstkonfigurationen();

		bool? GetIstMaximaleAusfallzeitÜberschritten();
	}
}
