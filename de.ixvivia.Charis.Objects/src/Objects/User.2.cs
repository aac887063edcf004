/*
 * Adds behaviour to the user object. Change handlers keep a display full name and the password
 * salt and hash in step with edited fields. Password rules are enforced on change. Privileges are
 * checked by object or by name, and the entry points a user may open are loaded from the model
 * database. A user whose Hidden flag is true passes every privilege check and gets every entry
 * point of the requested kind. Other users are filtered by the ids or names of their privileges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Modules.Tasking;


namespace de.ixvivia.Charis.Objects.Objects
{
    public class User : UserBase, IUser
    {
        private const int minPasswordLength = 8;
        /// <summary>
        /// The admin object must also implement IAwaiter, or the cast throws. The returned string
        /// is a notice for the caller, never the password itself; the new value only reaches the
        /// Password property inside generatePassword.
        /// </summary>
        public override string GeneratePassword(IObjectAdministration admin)
        {
            ((IAwaiter)admin).Await(generatePassword);
            return "Please note the generated password now. It will never be displayed again.";
        }
        /// <summary>
        /// Each of the three name handlers rebuilds Fullname from the current property values, so
        /// the previous and new arguments are ignored.
        /// </summary>
        public void FirstNameChanged(string previousValue, string newValue)
        {
            updateFullname();
        }
        public void LastNameChanged(string previousValue, string newValue)
        {
            updateFullname();
        }
        public void UserNameChanged(string previousValue, string newValue)
        {
            updateFullname();
        }
        /// <summary>
        /// Checks the current Password property rather than newValue. For example, "abcdefgh" has
        /// eight characters but no upper case, so it throws. "Abcdefgh" passes and gets a fresh
        /// salt and hash.
        /// </summary>
        public void PasswordChanged(string previousValue, string newValue)
        {
            if (string.IsNullOrWhiteSpace(Password))
            {
                // An empty or whitespace password clears both stored values instead of hashing
                // them, so the user is left without a usable password.
                PasswordHash = null;
                PasswordSalt = null;
            }
            else if (Password.Length < minPasswordLength || !containsUpperAndLowerCase(Password))
            {
                throw new UserException("Invalid password", $"Password is invalid. " +
                    $"Please use a password with at least {minPasswordLength} characters containing both upper and lower case characters.");
            }
            else
            {
                updatePasswordSaltAndHash();
            }
        }

        /// <summary>
        /// char.IsLower and char.IsUpper count any Unicode letter of that case. Digits and symbols
        /// satisfy neither test.
        /// </summary>
        private bool containsUpperAndLowerCase(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            bool hasLowerCase = value.Any(char.IsLower);
            bool hasUpperCase = value.Any(char.IsUpper);
            return hasLowerCase && hasUpperCase;
        }

        /// <summary>
        /// Returns true, if this is an existing <see cref="User"/> who has already run through the first
        /// setup, e.g. has the first or last name filled in.
        /// </summary>
        public bool IsSetup()
        {
            // Only empty or null counts as unset here, so a name of just spaces still makes the
            // user count as set up.
            return !string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(LastName);
        }

        /// <summary>
        /// Returns the currently logged-in user.
        /// </summary>
        /// <returns>Current user.</returns>
        public static User CurrentUser()
        {
            return Abstract.Object.CurrentUser(DatabaseSettings.UserDatabase);
        }
        /// <summary>
        /// Returns an existing <see cref="User"/>, or creates a new one with the given username.
        /// </summary>
        /// <param name="username">The username to load or create a new user for.</param>
        /// <returns>An existing user, or a new one with the given username.</returns>
        public static User AssureUser(string username)
        {
            // An empty or null username returns null without touching the user database.
            if (string.IsNullOrEmpty(username))
                return null;
            return AssureUser(username, DatabaseSettings.UserDatabase);
        }

        public bool HasPrivilege(Privilege privilege)
        {
            return Hidden == true || Privileges?.Any(x => Equals(x.Privilege, privilege)) == true;
        }

        public bool HasPrivilege(string name)
        {
            // Names are compared ignoring case, and an empty name is refused unless the user is
            // hidden.
            return Hidden == true || !string.IsNullOrEmpty(name) && PrivilegeNames.Any(x => name.Equals(x, StringComparison.OrdinalIgnoreCase));
        }

        public IList<UserEntryPoint> GetUserEntryPoints()
        {
            // Every user gets only entry points whose ModelData column is false. Non-hidden users
            // additionally get only entries not marked Hidden, and these are then filtered by
            // privilege.
            StringBuilder condition = new StringBuilder();
            condition.Append(Database.ToSqlEqualCondition("ModelData", false));
            if (Hidden == true)
                return ObjectsByValue<UserEntryPoint>(condition.ToString(), DatabaseSettings.ModelDatabase);
            else
            {
                condition.Append(" and ");
                condition.Append(Database.ToSqlEqualCondition("Hidden", false));
                return getUserEntryPoints(condition.ToString(), DatabaseSettings.ModelDatabase);
            }
        }

        public IList<UserEntryPoint> GetModelDataEntryPoints()
        {
            var condition = Database.ToSqlEqualCondition("ModelData", true);
            return getUserEntryPoints(condition, DatabaseSettings.ModelDatabase);
        }

        private IList<UserEntryPoint> getUserEntryPoints(string condition, DatabaseSettings databaseSettings)
        {
            // Keeps an entry point when the user is hidden, when it lists no granting privileges,
            // or when any of its privilege ids is among the user's. For example, a user holding
            // ids 3 and 7 keeps an entry granted by 7, drops one granted only by 5, and keeps one
            // with no grants.
            return ObjectsByValue<UserEntryPoint>(condition, databaseSettings)?.Where(x => Hidden == true || x.GrantingPrivileges.Any() != true || x.GrantingPrivileges.Where(y => y.Privilege != null).Select(y => y.Privilege.Id).Intersect(PrivilegeIds).Any()).ToList();
        }

        /// <summary>
        /// Both lists skip links without a privilege and fall back to an empty list when Privileges
        /// is null, so callers can use Intersect or Any directly.
        /// </summary>
        protected IList<int?> PrivilegeIds => Privileges?.Where(x => x.Privilege != null).Select(x => x.Privilege?.Id).ToList() ?? new List<int?>();

        protected IList<string> PrivilegeNames => Privileges?.Where(x => x.Privilege != null).Select(x => x.Privilege?.Name).ToList() ?? new List<string>();

        private void updateFullname()
        {
            string first = FirstName;
            string last = LastName;
            string name = UserName;
            // Picks the format by which parts are filled. First "Ann", last "Lee" and user "alee"
            // give "Ann Lee (alee)". With only the username, it gives "alee". With no username, it
            // gives "Ann Lee".
            if (string.IsNullOrWhiteSpace(first) && string.IsNullOrWhiteSpace(last) && string.IsNullOrWhiteSpace(name))
            {
                // Fullname is cleared before ToString is called, so a ToString that reads Fullname
                // cannot return the stale name.
                Fullname = null;
                Fullname = ToString();
            }
            else if (string.IsNullOrWhiteSpace(first) && string.IsNullOrWhiteSpace(last))
            {
                Fullname = name;
            }
            else if (string.IsNullOrWhiteSpace(name))
            {
                if (!string.IsNullOrWhiteSpace(first) && string.IsNullOrWhiteSpace(last)) { Fullname = first; }
                else if (string.IsNullOrWhiteSpace(first) && !string.IsNullOrWhiteSpace(last)) { Fullname = last; }
                else
                    Fullname = first + " " + last;
            }
            else if (!string.IsNullOrWhiteSpace(first) && string.IsNullOrWhiteSpace(last))
            {
                Fullname = first + " (" + name + ")";
            }
            else if (string.IsNullOrWhiteSpace(first) && !string.IsNullOrWhiteSpace(last))
            {
                Fullname = last + " (" + name + ")";
            }
            else
                Fullname = $"{first} {last} ({name})";
        }

        private void generatePassword(BackgroundWorker worker)
        {
            Password = RandomValue.Password();
        }

        private void updatePasswordSaltAndHash()
        {
            if (string.IsNullOrWhiteSpace(Password))
                return;
            // Salt and hash come from the same SaltedHash instance, so the stored pair always
            // belongs together.
            var hash = new SaltedHash(Password);
            PasswordSalt = hash.Salt;
            PasswordHash = hash.Hash;
        }
    }
}
