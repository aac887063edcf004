/*
 * Internal contract returning the allowed Organisation objects and a list of strings.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IDatenbank
{
    IList<Organisation> GetErlaubteOrgniasationen();
    IList<string> GetMöglicheVerwendungszwecke();
}
