using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The solution list with its display text and flags, and the actions on the selected solution or on all of them.
	/// </summary>
	internal interface IVerwaltungVonLösungen
	{
		string GetAnzeige();

		IList<Lösung> GetLösungen();

		bool? GetModellerStartenMöglich();

		bool? GetEntwicklungslösungÖffnenMöglich();

		string LösungÖffnen(IObjectAdministration admin);

		string LösungAnlegen(IObjectAdministration admin);

		string LösungLöschen(IObjectAdministration admin);

		string ModellerStarten(IObjectAdministration admin);

		string EntwicklungslösungÖffnen(IObjectAdministration admin);

		string PersönlicheEinstellungenSicherstellen(IObjectAdministration admin);

		string ProjektAktualisieren(IObjectAdministration admin);

		string AlleProjekteAktualisieren(IObjectAdministration admin);
	}
}
