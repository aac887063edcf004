/*
 * Declares change hooks for Kurzform, Name and Homepage that receive the previous and new value,
 * plus five operations on the Ansprechperson list (open, add, delete, move up and move down), each
 * taking an IObjectAdministration.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IOrganisation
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
