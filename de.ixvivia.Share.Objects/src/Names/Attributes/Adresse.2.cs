/*
 * Supplies fixed string keys through read-only static properties; each getter returns a literal
 * spelled exactly like its property name, with no state or computation.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Adresse

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Ansprechperson { get { return "Ansprechperson"; } }

        /// <summary>
        /// Inside this class, plain Anschrift resolves to this property, not the sibling class of
        /// that name.
        /// </summary>
        public static string Anschrift { get { return "Anschrift"; } }

        public static string Kategorie { get { return "Kategorie"; } }

        public static string Bemerkung { get { return "Bemerkung"; } }

        public static string Anzeige { get { return "Anzeige"; } }

    }
}
