/*
 * Contract for database credentials: a server name change handler and a nullable
 * authentication-required flag.
 */
namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IDatenbankzugangsdaten
	{
		void ServernameChanged(string previousValue, string newValue);

		bool? GetAuthentifizierungErforderlich();
	}
}
