/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * SelektierteLösung yields "SelektierteLösung".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class VerwaltungVonLösungen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        /// <summary>
        /// Organisation is also a class in this namespace. Inside this class, a bare Organisation
        /// refers to this property.
        /// </summary>
        public static string Organisation { get { return "Organisation"; } }
        public static string AuchInaktiveAnzeigen { get { return "AuchInaktiveAnzeigen"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Lösungen { get { return "Lösungen"; } }
        public static string SelektierteLösung { get { return "SelektierteLösung"; } }
        /// <summary>
        /// These two return the same strings as the like-named members of Lösung, so a key from
        /// either class matches the same attribute.
        /// </summary>
        public static string ModellerStartenMöglich { get { return "ModellerStartenMöglich"; } }
        public static string EntwicklungslösungÖffnenMöglich { get { return "EntwicklungslösungÖffnenMöglich"; } }
    }
}
