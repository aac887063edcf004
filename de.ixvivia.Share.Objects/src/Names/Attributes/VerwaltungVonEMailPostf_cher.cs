/*
 * Each static getter returns a literal equal to its property name, e.g. EMailPostfächer returns
 * "EMailPostfächer".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonEMailPostfächer
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// The ä stays in the literal, so an ASCII spelling with ae does not match it.
        /// </summary>
        public static string EMailPostfächer { get { return "EMailPostfächer"; } }
        public static string SelektiertesEMailPostfach { get { return "SelektiertesEMailPostfach"; } }
    }
}
