/*
 * Exposes string keys as get-only static properties whose literals match their names exactly,
 * including the ß in Straße. As properties, not const fields, they cannot be switch case labels or
 * attribute arguments.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Anschrift

    {
        public static string Id { get { return "Id"; } }

        public static string Loid { get { return "Loid"; } }

        public static string CreatedOn { get { return "CreatedOn"; } }

        public static string UpdatedOn { get { return "UpdatedOn"; } }

        public static string SortKey { get { return "SortKey"; } }

        public static string Organisation { get { return "Organisation"; } }

        /// <summary>
        /// Inside this class plain Adresse means this property, not the sibling class.
        /// </summary>
        public static string Adresse { get { return "Adresse"; } }

        public static string Straße { get { return "Straße"; } }

        public static string Hausnummer { get { return "Hausnummer"; } }

        public static string StraßeUndHausnummer { get { return "StraßeUndHausnummer"; } }

        public static string Postleitzahl { get { return "Postleitzahl"; } }

        public static string Ort { get { return "Ort"; } }

        public static string Land { get { return "Land"; } }

        public static string MehrzeiligerText { get { return "MehrzeiligerText"; } }

        public static string EinzeiligerText { get { return "EinzeiligerText"; } }

        /// <summary>
        /// Likewise, plain Kunde here resolves to this property rather than the class of that name.
        /// </summary>
        public static string Kunde { get { return "Kunde"; } }

    }
}
