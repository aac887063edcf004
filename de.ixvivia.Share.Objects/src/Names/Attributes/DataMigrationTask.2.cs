/*
 * Holds nine read-only string keys, each a literal equal to its property's name; as a static class
 * it can't be instantiated or inherited.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class DataMigrationTask

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Name { get { return "Name"; } }

        public static string TechnicalName { get { return "TechnicalName"; } }

        /// <summary>
        /// ClassName returns fixed text, not a name taken from any type.
        /// </summary>
        public static string ClassName { get { return "ClassName"; } }

        public static string Description { get { return "Description"; } }

    }
}
