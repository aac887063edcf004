/*
 * Pairs a database user with a role name, and compares instances by both fields so saved and
 * current memberships can be matched. Equality uses case-sensitive string comparison of User and
 * Role.
 */
using System;

namespace de.ixvivia.DatabaseManager.Core
{
    public class UserRole
    {
        public string User { get; }

        public string Role { get; }

        public UserRole(string user, string role)
        {
            User = user;
            Role = role;
        }

        public override string ToString()
        {
            return Role + " for " + User;
        }

        /// <summary>
        /// Null or a non-UserRole object never matches; Object.Equals treats two null fields as
        /// equal.
        /// </summary>
        public override bool Equals(object? obj)
        {
            var item = obj as UserRole;
            if (item == null)
            {
                return false;
            }

            if (!Object.Equals(item.User, User))
            {
                return false;
            }

            if (!Object.Equals(item.Role, Role))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the "Role for User" text, so equal items always hash alike.
            return ToString().GetHashCode();
        }
    }
}
