/*
 * Declares what a type offers to manage a list of Server objects: the allowed organisations, a
 * display text, the list, and open, create, delete and move actions.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IVerwaltungVonServer
	{
		IList<Organisation> GetErlaubteOrgniasationen();

		string GetAnzeige();

		IList<Server> GetServer();

		string ServerAusServerÖffnen(IObjectAdministration admin);

		string ServerInServerAnlegen(IObjectAdministration admin);

		string ServerAusServerLöschen(IObjectAdministration admin);

		string ServerAusServerNachOben(IObjectAdministration admin);

		string ServerAusServerNachUnten(IObjectAdministration admin);
	}
}
