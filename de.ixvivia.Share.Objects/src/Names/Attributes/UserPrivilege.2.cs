/*
 * Returns string keys from get-only static properties, each literal equal to its property name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class UserPrivilege

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Plain User and Privilege inside this class resolve to these properties, not the sibling
        /// classes.
        /// </summary>
        public static string User { get { return "User"; } }

        public static string Privilege { get { return "Privilege"; } }

    }
}
