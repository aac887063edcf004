/*
 * Internal contract with a Servername change callback, a three-state bool? getter and a string
 * getter.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IDatenbankzugangsdaten
{
    void ServernameChanged(string previousValue, string newValue);
    bool? GetAuthentifizierungErforderlich();
    string GetAnzeige();
}
