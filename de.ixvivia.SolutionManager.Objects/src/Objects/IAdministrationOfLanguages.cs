/*
 * Internal contract for a language list view: open, create, delete, and move a language up or
 * down, each taking the administration context and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IAdministrationOfLanguages
	{
		string SpracheAusSprachenÖffnen(IObjectAdministration admin);

		string SpracheInSprachenAnlegen(IObjectAdministration admin);

		string SpracheAusSprachenLöschen(IObjectAdministration admin);

		string SpracheAusSprachenNachOben(IObjectAdministration admin);

		string SpracheAusSprachenNachUnten(IObjectAdministration admin);
	}
}
