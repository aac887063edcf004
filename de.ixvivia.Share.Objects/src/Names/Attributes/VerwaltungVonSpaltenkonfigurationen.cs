/*
 * Each static getter returns a literal equal to its property name, e.g. TableViewName returns
 * "TableViewName".
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{
    public static class VerwaltungVonSpaltenkonfigurationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// AllowedUserNames, AllowedEntityNames and AllowedTableViewNames are separate strings from
        /// UserName, EntityNameOfTableView and TableViewName; nothing in this class links each
        /// pair.
        /// </summary>
        public static string AllowedUserNames { get { return "AllowedUserNames"; } }
        public static string UserName { get { return "UserName"; } }
        public static string AllowedEntityNames { get { return "AllowedEntityNames"; } }
        public static string EntityNameOfTableView { get { return "EntityNameOfTableView"; } }
        public static string AllowedTableViewNames { get { return "AllowedTableViewNames"; } }
        public static string TableViewName { get { return "TableViewName"; } }
        /// <summary>
        /// The getters hold no state and do no work beyond returning a literal, so repeated calls
        /// are cheap and always give the same string.
        /// </summary>
        public static string UserMessage { get { return "UserMessage"; } }
        public static string ColumnConfigurations { get { return "ColumnConfigurations"; } }
        public static string SelektierteSpaltenkonfigurationCore { get { return "SelektierteSpaltenkonfigurationCore"; } }
    }
}
