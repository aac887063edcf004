/*
 * User entity; all of its behaviour comes from UserBase.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Names;

namespace de.ixvivia.Share.Objects.Objects
{
    public class User: UserBase, IUser
    {
    }
}
