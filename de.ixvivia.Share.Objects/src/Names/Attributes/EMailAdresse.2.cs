/*
 * Each get-only static property returns a literal equal to its own name, the same text on every
 * call.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class EMailAdresse

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Ansprechperson { get { return "Ansprechperson"; } }

        /// <summary>
        /// Plain Adresse inside this class is this property, so the sibling Adresse class must be
        /// qualified here.
        /// </summary>
        public static string Adresse { get { return "Adresse"; } }

        public static string Kategorie { get { return "Kategorie"; } }

        public static string BeiEmpfangAusblenden { get { return "BeiEmpfangAusblenden"; } }

        public static string Bemerkung { get { return "Bemerkung"; } }

    }
}
