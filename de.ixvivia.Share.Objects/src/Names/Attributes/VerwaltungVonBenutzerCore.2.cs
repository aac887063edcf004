/*
 * Supplies fixed string keys from read-only static properties, each literal identical to its
 * property name and constant across calls.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonBenutzerCore

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        /// <summary>
        /// Owner, Suchbegriff and Anzeige return the same text as the like-named keys in sibling
        /// classes.
        /// </summary>
        public static string Owner { get { return "Owner"; } }

        public static string Suchbegriff { get { return "Suchbegriff"; } }

        public static string Anzeige { get { return "Anzeige"; } }

        public static string Benutzer { get { return "Benutzer"; } }

    }
}
