using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The customer list, plus open, create and delete actions on it.
	/// </summary>
	internal interface IVerwaltungVonKunden
	{
		IList<Kunde> GetKunden();

		string KundeÖffnen(IObjectAdministration admin);

		string KundeAnlegen(IObjectAdministration admin);

		string KundeLöschen(IObjectAdministration admin);
	}
}
