using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The solutions that can be used, and the action that takes over the used solution's
	/// entities.
	/// </summary>
	internal interface ILösungsverweis
	{
		IList<Lösung> GetMöglicheLösungen();

		string EntitätenAktualisieren(IObjectAdministration admin);
	}
}
