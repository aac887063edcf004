/*
 * Each static getter returns a literal equal to its property name, e.g. Telefonnummer.Nummer
 * returns "Nummer".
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
        /// <summary>
        /// The same "Ansprechperson" string is returned by
        /// VerwaltungVonKommunikationen.Ansprechperson, so the value does not identify its owning
        /// class.
        /// </summary>
        public static string Ansprechperson { get { return "Ansprechperson"; } }
        public static string Nummer { get { return "Nummer"; } }
        public static string Kategorie { get { return "Kategorie"; } }
        public static string NurImNotfallBenutzen { get { return "NurImNotfallBenutzen"; } }
        public static string Bemerkung { get { return "Bemerkung"; } }
    }
}
