/*
 * Exposes seven get-only string keys, each a literal matching the property name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonBerechtigungenCore

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Owner returns the same text as the Owner key of the other Verwaltung classes here.
        /// </summary>
        public static string Owner { get { return "Owner"; } }

        public static string Berechtigungen { get { return "Berechtigungen"; } }

    }
}
