/*
 * CsvHelper row for the migration-tasks administration object. Beyond the shared identity,
 * timestamp, sort and owner columns, it has a search text and a message, and MigrationTasks lists
 * the administered tasks as Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfMigrationTasks {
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
        [Name("search string")]
        public string? SearchString { get; set; }
        [Name("user message")]
        public string? UserMessage { get; set; }
        [Name("migration tasks")]
        public IList<Guid> MigrationTasks { get; set; }
    }
}
