/*
 * Each static getter returns a literal equal to its own name; Bezeichnung returns "Bezeichnung"
 * and the first five return the names shared by the other classes here.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Verwendungskategorie
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Bezeichnung { get { return "Bezeichnung"; } }
    }
}
