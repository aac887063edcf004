/*
 * Provides six read-only string keys, Id, Loid, CreatedOn, UpdatedOn, SortKey and Name, each
 * returning a literal equal to its property name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Privilege

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Name { get { return "Name"; } }

    }
}
