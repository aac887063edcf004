/*
 * Provides read-only string keys, each a literal matching its property name, for sixteen names
 * from Id to Language.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class User

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string FirstName { get { return "FirstName"; } }

        public static string LastName { get { return "LastName"; } }

        /// <summary>
        /// Spelled Fullname with a lower-case n, unlike FirstName and UserName; case-sensitive
        /// comparison treats "FullName" as a different key.
        /// </summary>
        public static string Fullname { get { return "Fullname"; } }

        public static string UserName { get { return "UserName"; } }

        public static string Comment { get { return "Comment"; } }

        /// <summary>
        /// Password, PasswordHash and PasswordSalt are three separate key strings; these getters
        /// return names only, never any password data.
        /// </summary>
        public static string Password { get { return "Password"; } }

        public static string PasswordHash { get { return "PasswordHash"; } }

        public static string PasswordSalt { get { return "PasswordSalt"; } }

        public static string Privileges { get { return "Privileges"; } }

        public static string Hidden { get { return "Hidden"; } }

        public static string Language { get { return "Language"; } }

    }
}
