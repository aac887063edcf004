/*
 * Adds nothing of its own; all behaviour comes from UserBase.
 */
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public class User : UserBase, IUser
    {
    }
}
