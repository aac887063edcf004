using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// User list; all behaviour comes from the base class.
/// </summary>
public class AdministrationOfUsers : AdministrationOfUsersBase, IAdministrationOfUsers
{
    public AdministrationOfUsers()
    {
    }
}
