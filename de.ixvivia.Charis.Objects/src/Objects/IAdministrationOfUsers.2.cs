using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Operations on users; each takes the administration context and returns a string result.
/// </summary>
internal interface IAdministrationOfUsers
{
    string OpenUser(IObjectAdministration admin);
    string CreateUser(IObjectAdministration admin);
    string DeleteUser(IObjectAdministration admin);
    string MoveUpUser(IObjectAdministration admin);
    string MoveDownUser(IObjectAdministration admin);
}
