/*
 * Each get-only static property returns a fixed string key equal to its name; the getters share no
 * state, so call order does not matter.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Telefonnummer

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Ansprechperson { get { return "Ansprechperson"; } }

        public static string Nummer { get { return "Nummer"; } }

        public static string Kategorie { get { return "Kategorie"; } }

        /// <summary>
        /// Like every key here, this returns only the name text, not any flag value.
        /// </summary>
        public static string NurImNotfallBenutzen { get { return "NurImNotfallBenutzen"; } }

        public static string Bemerkung { get { return "Bemerkung"; } }

    }
}
