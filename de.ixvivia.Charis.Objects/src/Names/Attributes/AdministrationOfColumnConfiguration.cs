/*
 * Names the column-configuration administration attributes as strings, each equal to its property
 * name through nameof. Beyond the six shared fields it has UserName, EntityNameOfTableView and
 * TableViewName, three Allowed* names beside them, and UserMessage.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfColumnConfiguration
    {
        /// <summary>
        /// The compiler evaluates nameof, so a refactoring rename keeps callers building but
        /// changes the returned text.
        /// </summary>
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string AllowedUserNames => nameof(AllowedUserNames);

        public static string UserName => nameof(UserName);

        public static string AllowedEntityNames => nameof(AllowedEntityNames);

        public static string EntityNameOfTableView => nameof(EntityNameOfTableView);

        public static string AllowedTableViewNames => nameof(AllowedTableViewNames);

        public static string TableViewName => nameof(TableViewName);

        public static string UserMessage => nameof(UserMessage);

        public static string ColumnConfigurations => nameof(ColumnConfigurations);

        public static string SelectedColumnConfiguration => nameof(SelectedColumnConfiguration);
    }
}
