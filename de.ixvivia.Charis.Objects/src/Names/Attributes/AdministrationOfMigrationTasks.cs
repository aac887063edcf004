/*
 * Names the migration-task administration attributes as strings equal to their property
 * identifiers through nameof. Besides the shared six and the list-and-selection pair, it adds
 * SearchString and UserMessage, as the entity administration does.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfMigrationTasks
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string SearchString => nameof(SearchString);

        public static string UserMessage => nameof(UserMessage);

        public static string MigrationTasks => nameof(MigrationTasks);

        public static string SelectedMigrationTask => nameof(SelectedMigrationTask);
    }
}
