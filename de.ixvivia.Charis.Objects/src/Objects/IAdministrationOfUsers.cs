namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    /// <summary>
    /// Commands on users. Create needs no target; the rest act on the given user.
    /// </summary>
    internal interface IAdministrationOfUsers
    {
        string OpenUser(IObjectAdministration admin, User targetObject);

        string CreateUser(IObjectAdministration admin);

        string DeleteUser(IObjectAdministration admin, User targetObject);

        string MoveUpUser(IObjectAdministration admin, User targetObject);

        string MoveDownUser(IObjectAdministration admin, User targetObject);
    }
}
