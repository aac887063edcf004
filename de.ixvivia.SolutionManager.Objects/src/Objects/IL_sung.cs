/*
 * Declares what a solution object offers. It has hooks for changes of Name and Namensraum, Get*
 * methods that compute the folder, the solution-file path, name information and four availability
 * flags, and commands that create or open the development solution, start the modeller, update the
 * project, generate code and move the model or user database. Each command taking a parameter
 * object has a _PrepareParameter counterpart with the same arguments that returns bool.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Name hooks, the derived folder, file and flags, and the actions on a solution and its
	/// databases.
	/// </summary>
	internal interface ILösung
	{
		void NameChanged(string previousValue, string newValue);

		void NamensraumChanged(string previousValue, string newValue);

		string GetVerzeichnis();

		string GetPfadZurLösungsdatei();

		string GetInformationFürName();

		/// <summary>
		/// The four availability getters return bool?; LösungBase caches each result in a field and
		/// calls the getter again whenever the cached value is null.
		/// </summary>
		bool? GetModellerStartenMöglich();

		bool? GetEntwicklungslösungÖffnenMöglich();

		bool? GetUserdatenbankUmziehenMöglich();

		bool? GetModelldatenbankUmziehenMöglich();

		string EntwicklungslösungAnlegen(IObjectAdministration admin);

		string ModellerStarten(IObjectAdministration admin);

		string EntwicklungslösungÖffnen(IObjectAdministration admin);

		bool ModelldatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);

		string ModelldatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);

		bool UserdatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);

		string UserdatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter);

		string ProjektAktualisieren(IObjectAdministration admin);

		bool CodeGenerieren_PrepareParameter(IObjectAdministration admin, ParameterFürCodeGenerieren parameter);

		string CodeGenerieren(IObjectAdministration admin, ParameterFürCodeGenerieren parameter);
	}
}
