/*
 * Internal contract with old-and-new-value callbacks for Name and Namensraum, plus the allowed
 * Organisation list.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface ILösung
{
    void NameChanged(string previousValue, string newValue);
    void NamensraumChanged(string previousValue, string newValue);
    IList<Organisation> GetErlaubteOrgniasationen();
}
