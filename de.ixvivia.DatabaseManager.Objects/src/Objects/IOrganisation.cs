/*
 * Internal contract pairing string change callbacks for Kurzform, Name and Homepage with five
 * Ansprechperson actions. Each action takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IOrganisation
{
    void KurzformChanged(string previousValue, string newValue);
    void NameChanged(string previousValue, string newValue);
    void HomepageChanged(string previousValue, string newValue);
    string AnsprechpersonÖffnen(IObjectAdministration admin);
    string AnsprechpersonAnlegen(IObjectAdministration admin);
    string AnsprechpersonLöschen(IObjectAdministration admin);
    string AnsprechpersonNachOben(IObjectAdministration admin);
    string AnsprechpersonNachUnten(IObjectAdministration admin);
}
