/*
 * Each static getter returns its own name as a literal, e.g. Sprachen returns "Sprachen".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonSprachenCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Sprachen { get { return "Sprachen"; } }
        /// <summary>
        /// The literal "SelektierteSpracheCore" keeps the Core suffix while "Sprachen" has none;
        /// each must be used exactly as written.
        /// </summary>
        public static string SelektierteSpracheCore { get { return "SelektierteSpracheCore"; } }
    }
}
