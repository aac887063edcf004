/*
 * Supplies one string key per attribute name, each equal to its own property name. The keys pair a
 * list form with a single value, such as AllowedUserNames with UserName.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class VerwaltungVonSpaltenkonfigurationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string ColumnConfigurations { get { return "ColumnConfigurations"; } }
        public static string AllowedUserNames { get { return "AllowedUserNames"; } }
        /// <summary>
        /// UserName, EntityNameOfTableView and TableViewName return the same text as the like-named
        /// properties of ColumnConfiguration. Renaming either side breaks that match.
        /// </summary>
        public static string UserName { get { return "UserName"; } }
        public static string AllowedEntityNames { get { return "AllowedEntityNames"; } }
        public static string EntityNameOfTableView { get { return "EntityNameOfTableView"; } }
        public static string AllowedTableViewNames { get { return "AllowedTableViewNames"; } }
        public static string TableViewName { get { return "TableViewName"; } }
        /// <summary>
        /// UserMessage has no counterpart among the ColumnConfiguration properties.
        /// </summary>
        public static string UserMessage { get { return "UserMessage"; } }
    }
}
