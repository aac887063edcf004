/*
 * Declares actions to open, create, delete and move up or down a data migration task, each taking
 * the object administration and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IVerwaltungVonDatenmigrationsaufgaben
	{
		string DatenmigrationsaufgabeÖffnen(IObjectAdministration admin);

		string DatenmigrationsaufgabeAnlegen(IObjectAdministration admin);

		string DatenmigrationsaufgabeLöschen(IObjectAdministration admin);

		string DatenmigrationsaufgabeNachOben(IObjectAdministration admin);

		string DatenmigrationsaufgabeNachUnten(IObjectAdministration admin);
	}
}
