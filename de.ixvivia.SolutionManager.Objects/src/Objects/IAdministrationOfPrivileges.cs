/*
 * Internal contract for a privilege list view: open, create, delete, and move a privilege up or
 * down, each given the administration context and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IAdministrationOfPrivileges
	{
		string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin);

		string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin);

		string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin);

		string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin);

		string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin);
	}
}
