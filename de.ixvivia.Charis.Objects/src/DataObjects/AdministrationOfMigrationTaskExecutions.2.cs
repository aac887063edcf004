/*
 * Describes one row of the migration-task-executions administration object for CsvHelper. Name
 * attributes bind each property to a column header, and MigrationTaskExecutions lists the
 * administered executions by Guid.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfMigrationTaskExecutions {
        [Name("ID")]
        public int? Id { get; set; }
        [Name("LOID")]
        public Guid? Loid { get; set; }
        [Name("created on")]
        public DateTime? CreatedOn { get; set; }
        [Name("updated on")]
        public DateTime? UpdatedOn { get; set; }
        [Name("sort key")]
        public int? SortKey { get; set; }
        [Name("Besitzer")]
        public Guid? Owner { get; set; }
        [Name("migration task executions")]
        public IList<Guid> MigrationTaskExecutions { get; set; }
    }
}
