/*
 * Maps one row of the column-configuration administration object to CSV headers through CsvHelper.
 * Next to the shared identity, timestamp, sort and owner fields, it carries user, entity and
 * table-view selections, each paired with a list of allowed string values, plus a message text and
 * the administered configurations as Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfColumnConfiguration {
        [Name("ID")]
        public int? Id { get; set; }
        [Name("LOID")]
        public Guid? Loid { get; set; }
        /// <summary>
        /// These timestamp and sort headers are German text, unlike the sibling rows, so a CSV file
        /// must use exactly these header names.
        /// </summary>
        [Name("Erstellt am")]
        public DateTime? CreatedOn { get; set; }
        [Name("Aktualisiert am")]
        public DateTime? UpdatedOn { get; set; }
        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }
        [Name("owner")]
        public Guid? Owner { get; set; }
        [Name("allowed user names")]
        public IList<string> AllowedUserNames { get; set; }
        [Name("user name")]
        public string? UserName { get; set; }
        [Name("allowed entity names")]
        public IList<string> AllowedEntityNames { get; set; }
        [Name("entity name of table view")]
        public string? EntityNameOfTableView { get; set; }
        [Name("allowed table view names")]
        public IList<string> AllowedTableViewNames { get; set; }
        [Name("table view name")]
        public string? TableViewName { get; set; }
        [Name("user message")]
        public string? UserMessage { get; set; }

        [Name("column configurations")]
        public IList<Guid> ColumnConfigurations { get; set; }
    }
}
