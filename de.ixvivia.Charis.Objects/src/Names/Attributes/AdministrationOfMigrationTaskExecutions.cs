/*
 * Attribute names for migration-task-execution administration. nameof ties each string to its
 * property, so SelectedMigrationTaskExecution returns exactly "SelectedMigrationTaskExecution" and
 * no separate literal can drift from it.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfMigrationTaskExecutions
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string MigrationTaskExecutions => nameof(MigrationTaskExecutions);

        public static string SelectedMigrationTaskExecution => nameof(SelectedMigrationTaskExecution);
    }
}
