/*
 * Each read-only static property returns a string literal equal to its own name, e.g. Land.Name
 * returns "Name".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class Land
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Name { get { return "Name"; } }
        /// <summary>
        /// The literal keeps the ü, so it matches no ASCII spelling of the name.
        /// </summary>
        public static string AbkürzungIso2 { get { return "AbkürzungIso2"; } }
    }
}
