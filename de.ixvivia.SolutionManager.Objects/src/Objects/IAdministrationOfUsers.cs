/*
 * Internal contract for a user administration view: a display text, the user list, and open,
 * create and delete actions taking the administration context.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IAdministrationOfUsers
	{
		string GetAnzeige();

		IList<User> GetBenutzer();

		string BenutzerAusBenutzerÖffnen(IObjectAdministration admin);

		string BenutzerInBenutzerAnlegen(IObjectAdministration admin);

		string BenutzerAusBenutzerLöschen(IObjectAdministration admin);
	}
}
