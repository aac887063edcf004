/*
 * Each static getter returns a literal equal to its property name; renaming a property does not
 * change its literal, so the two must be edited together.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Organisation
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Name { get { return "Name"; } }
        public static string Kurzform { get { return "Kurzform"; } }
        public static string EMailAdresse { get { return "EMailAdresse"; } }
        /// <summary>
        /// Inside this class the simple name Telefonnummer binds to this property rather than to
        /// the Telefonnummer class.
        /// </summary>
        public static string Telefonnummer { get { return "Telefonnummer"; } }
        public static string Homepage { get { return "Homepage"; } }
        /// <summary>
        /// The literal keeps the ä, so it matches no ASCII-transliterated spelling.
        /// </summary>
        public static string Domäne { get { return "Domäne"; } }
        public static string Ansprechpersonen { get { return "Ansprechpersonen"; } }
        public static string Anschrift { get { return "Anschrift"; } }
        public static string Kunde { get { return "Kunde"; } }
        public static string SelektiertesAnsprechperson { get { return "SelektiertesAnsprechperson"; } }
    }
}
