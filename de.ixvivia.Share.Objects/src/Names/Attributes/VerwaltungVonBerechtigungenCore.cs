/*
 * Each static getter returns its own name as a literal, e.g. Berechtigungen returns
 * "Berechtigungen".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonBerechtigungenCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Berechtigungen { get { return "Berechtigungen"; } }
        /// <summary>
        /// Renaming this property leaves "SelektierteBerechtigungCore" unchanged; the literal must
        /// be edited by hand to stay equal to the name.
        /// </summary>
        public static string SelektierteBerechtigungCore { get { return "SelektierteBerechtigungCore"; } }
    }
}
