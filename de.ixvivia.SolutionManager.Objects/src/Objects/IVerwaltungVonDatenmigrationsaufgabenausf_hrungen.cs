/*
 * Declares an internal contract of five actions on migration task runs, each taking the object
 * administration as its only argument and returning a string to the caller.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Open, create, delete and move actions on migration task runs.
	/// </summary>
	internal interface IVerwaltungVonDatenmigrationsaufgabenausführungen
	{
		string DatenmigrationsaufgabenausführungÖffnen(IObjectAdministration admin);

		string DatenmigrationsaufgabenausführungAnlegen(IObjectAdministration admin);

		string DatenmigrationsaufgabenausführungLöschen(IObjectAdministration admin);

		string DatenmigrationsaufgabenausführungNachOben(IObjectAdministration admin);

		string DatenmigrationsaufgabenausführungNachUnten(IObjectAdministration admin);
	}
}
