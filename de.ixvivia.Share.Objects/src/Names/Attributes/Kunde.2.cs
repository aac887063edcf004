/*
 * Offers read-only string keys, each returned from a literal matching the property name;
 * StraßeUndHausnummer keeps its ß, so a lookup spelled with ss gives a different string under
 * ordinal comparison.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Kunde

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Anzeige { get { return "Anzeige"; } }

        public static string Organisation { get { return "Organisation"; } }

        public static string Name { get { return "Name"; } }

        public static string StraßeUndHausnummer { get { return "StraßeUndHausnummer"; } }

        public static string Ort { get { return "Ort"; } }

        public static string Debitor { get { return "Debitor"; } }

        /// <summary>
        /// Within this class plain Anschrift denotes this property, not the sibling class.
        /// </summary>
        public static string Anschrift { get { return "Anschrift"; } }

    }
}
