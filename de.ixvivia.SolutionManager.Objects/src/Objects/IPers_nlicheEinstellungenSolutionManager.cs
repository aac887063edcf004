using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// The owner display text, and the action that ensures the settings for this host.
	/// </summary>
	internal interface IPersönlicheEinstellungenSolutionManager
	{
		string GetBesitzerAnzeige();

		string PersönlicheEinstellungenSicherstellen(IObjectAdministration admin);
	}
}
