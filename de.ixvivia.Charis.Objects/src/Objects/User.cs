/*
 * Represents an application user. It derives Fullname from first, last and user name, validates a
 * new password and stores it as a salt and hash, and answers privilege checks. Hidden users pass
 * every privilege check and receive all entry points matching the query. Other users receive
 * public entry points plus those granted by one of their privileges. GetUserEntryPoints also
 * narrows the result to the entry points the current application selects, when that application
 * asks for it.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Principal;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class User : UserBase, IUser
    {
        #region constants

        private const int minPasswordLength = 8;

        #endregion constants

        #region IObject

        /// <summary>
        /// A random password is assigned to Password inside generatePassword, run through the
        /// administration's Await. The returned string is only a notice to the user, not the
        /// password.
        /// </summary>
        public override string? GeneratePassword(IObjectAdministration admin)
        {
            admin.Await(generatePassword!);
            return "Please note the generated password now. It will never be displayed again.";
        }
        #endregion  IObject

        #region IUser

        public void FirstNameChanged(string? previousValue, string? newValue)
        {
            updateFullname();
        }

        public void LastNameChanged(string? previousValue, string? newValue)
        {
            updateFullname();
        }

        public void UserNameChanged(string? previousValue, string? newValue)
        {
            updateFullname();
        }

        private string passwordErrorMessage => $"Password must be at least {minPasswordLength} characters long and include both uppercase and lowercase letters.";

        /// <summary>
        /// A blank password clears both hash and salt. With the rule above, "Abcdefg" fails on
        /// length, "abcdefgh" fails for lacking an uppercase letter, and "Abcdefgh" passes. The
        /// UserException is thrown before the salt and hash are touched, so the previous ones stay.
        /// </summary>
        public void PasswordChanged(string? previousValue, string? newValue)
        {
            if (string.IsNullOrWhiteSpace(Password))
            {
                PasswordHash = null;
                PasswordSalt = null;
                return;
            }

            if (Password.Length < minPasswordLength ||
                !containsUpperAndLowerCase(Password))
            {
                throw new UserException("Invalid password", passwordErrorMessage);
            }

            updatePasswordSaltAndHash();
        }

        /// <summary>
        /// char.IsLower and char.IsUpper are Unicode-aware, so letters such as "Ä" and "ö" count
        /// too.
        /// </summary>
        private bool containsUpperAndLowerCase(string? value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            bool containsLower = value.Any(char.IsLower);
            bool containsUpper = value.Any(char.IsUpper);

            return containsLower && containsUpper;
        }
        #endregion IUser

        #region methods

        /// <summary>
        /// A user counts as set up once the first or the last name is filled; a user name alone is
        /// not enough.
        /// </summary>
        public bool IsSetup()
        {
            return !string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(LastName);
        }

        public static User? CurrentUser() => (User?)CurrentUser(DatabaseSettings.UserDatabase);

        public static User? AssureUser(string? username)
        {
            return string.IsNullOrEmpty(username) ? null : AssureUser(username, DatabaseSettings.UserDatabase);
        }

        public bool HasPrivilege(Privilege privilege)
        {
            // Privileges are matched by object.Equals on PrivilegeRef; a null Privileges list
            // gives false unless the user is Hidden.
            return Hidden == true || Privileges?.Any(x => object.Equals(x.PrivilegeRef, privilege)) == true;
        }

        /// <summary>
        /// Names are compared case-insensitively with ordinal rules; a null or empty name gives
        /// false unless the user is Hidden.
        /// </summary>
        public bool HasPrivilege(string? name) { return Hidden == true || (!string.IsNullOrEmpty(name) && PrivilegeNames.Any(x => name.Equals(x, StringComparison.OrdinalIgnoreCase))); }

        /// <summary>
        /// Only entry points that are not model data are read, from the model database, before the
        /// application filter is applied.
        /// </summary>
        public IList<UserEntryPoint>? GetUserEntryPoints()
        {
            var condition = Database.ToSqlEqualCondition(nameof(UserEntryPoint.ModelData), false);
            var list = Hidden == true ? ObjectsByValue<UserEntryPoint>(condition, DatabaseSettings.ModelDatabase) : getUserEntryPoints(condition, DatabaseSettings.ModelDatabase);

            return selectedByCurrentApplication(list);
        }

        /// <summary>
        /// When the application sets OnlySelectedUserEntryPoints, only entries whose Loid is in its
        /// selection are kept. A missing selection becomes an empty set, so then nothing passes.
        /// </summary>
        private static IList<UserEntryPoint>? selectedByCurrentApplication(IList<UserEntryPoint>? userEntryPoints)
        {
            // restrict user entry points to those selected by the current application
            if (userEntryPoints == null)
            {
                return null;
            }

            var currentApplication = Application.Current;
            if (currentApplication?.OnlySelectedUserEntryPoints != true)
            {
                return userEntryPoints;
            }

            HashSet<Guid?>? selectedLoids = currentApplication.UserEntryPoints?.Select(x => x.UserEntryPoint?.Loid).Where(x => x.HasValue).ToHashSet();
            if (selectedLoids == null)
            {
                selectedLoids = [];
            }

            return [.. userEntryPoints.Where(x => selectedLoids.Contains(x.Loid))];
        }

        /// <summary>
        /// Model-data entry points come from the user database and skip the application filter.
        /// </summary>
        public IList<UserEntryPoint>? GetModelDataEntryPoints()
        {
            var condition = Database.ToSqlEqualCondition(nameof(UserEntryPoint.ModelData), true);
            return Hidden==true ? ObjectsByValue<UserEntryPoint>(condition, DatabaseSettings.UserDatabase) : getUserEntryPoints(condition, DatabaseSettings.UserDatabase);
        }

        /// <summary>
        /// Public entries come first, followed by entries sharing at least one privilege with the
        /// user. For example, a user holding P1, with entry A that has no privileges and entry B
        /// granted by P2 and P1, gets [A, B].
        /// </summary>
        private IList<UserEntryPoint>? getUserEntryPoints(string condition, DatabaseSettings databaseSettings) 
        {
            List<UserEntryPoint> list = [];
            var userEntryPoints = ObjectsByValue<UserEntryPoint>(condition, databaseSettings);
            if (userEntryPoints == null)
            {
                return list;
            }

            // sicher public entry points anführen (also die mit null grantingPrivileges)
            var publicEntries = userEntryPoints.Where(x => x.GrantingPrivileges == null || !x.GrantingPrivileges.Any()).ToList();
            list.AddRange(publicEntries);

            if (Privileges == null)
            {
                return list;
            }

            // gewaehrte entry points am Nutzer ermitteln
            var privileges = Privileges.Where(x => x.PrivilegeRef != null).Select(x => x.PrivilegeRef).Cast<Privilege>().ToList();
            // ToList never returns null, so only the empty case matters: a user without referenced
            // privileges gets the public entries only.
            if (privileges == null || !privileges.Any())
            {
                return list;
            }

            var grantedEntries = userEntryPoints.Where(x => x.GrantingPrivileges != null && x.GrantingPrivileges.Any()).ToList();
            foreach (var entry in grantedEntries)
            {
                if (entry.GrantingPrivileges == null)
                {
                    continue;
                }
                foreach (var privilege in entry.GrantingPrivileges)
                {
                    if (privilege.PrivilegeRef != null && privileges.Contains(privilege.PrivilegeRef))
                    {
                        list.Add(entry);
                        // The break adds an entry only once, even when several of its privileges
                        // match.
                        break;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Each list falls back to empty, so callers such as HasPrivilege(string) can enumerate
        /// without a null check.
        /// </summary>
        protected IList<Guid?> PrivilegeLoids => Privileges?.Where(x => x.PrivilegeRef != null).Select(x => x.PrivilegeRef?.Loid).ToList() ?? [];
        protected IList<int?> PrivilegeIds => Privileges?.Where(x => x.PrivilegeRef != null).Select(x => x.PrivilegeRef?.Id).ToList() ?? [];
        protected IList<string?> PrivilegeNames => Privileges?.Where(x => x.PrivilegeRef != null).Select(x => x.PrivilegeRef?.Name).ToList() ?? [];

        #endregion methods

        #region internal methods
        /// <summary>
        /// For example, "Ann", "Lee", "alee" gives "Ann Lee (alee)"; "Ann" with "alee" gives "Ann
        /// (alee)"; no user name gives "Ann Lee"; only "alee" gives "alee".
        /// </summary>
        private void updateFullname()
        {
            // When all three values are blank, Fullname falls back to the base class's ToString.
            if (string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName) && string.IsNullOrWhiteSpace(UserName))
            {
                Fullname = null; // triggert PropertyChanged, kein PropertyChanging, es bleibt aber der bisherige Wert, deswegen danach noch einmal explicit neues Update
                Fullname = base.ToString();
            }
            else if (string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName))
            {
                Fullname = UserName;
            }
            else if (string.IsNullOrWhiteSpace(UserName))
            {
                if (!string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName))
                {
                    Fullname = FirstName;
                }
                else if (string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(LastName))
                {
                    Fullname = LastName;
                }
                else
                {
                    Fullname = FirstName + " " + LastName;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName))
                {
                    Fullname = FirstName + " (" + UserName + ")";
                }
                else if (string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(LastName))
                {
                    Fullname = LastName + " (" + UserName + ")";
                }
                else
                {
                    Fullname = $"{FirstName} {LastName} ({UserName})";
                }
            }
        }

        private void generatePassword(BackgroundWorker? worker) { Password = RandomValue.Password(); }

        /// <summary>
        /// Blank passwords are skipped here because PasswordChanged already clears salt and hash
        /// for them.
        /// </summary>
        private void updatePasswordSaltAndHash()
        {
            if (string.IsNullOrWhiteSpace(Password))
            {
                return;
            }
            var saltedHash = new SaltedHash(Password);
            PasswordSalt = saltedHash.Salt;
            PasswordHash = saltedHash.Hash;
        }
        #endregion internal methods
    }
}
