/*
 * CsvHelper row for the entities administration object. Besides the shared identity, timestamp,
 * sort and owner columns, it stores a search text, a message, the full and the filtered entity
 * lists as Guids, and a single selected entity.
 */
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfEntities {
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
        [Name("owner")]
        public Guid? Owner { get; set; }

        [Name("search string")]
        public string? SearchString { get; set; }
        [Name("user message")]
        public string? UserMessage { get; set; }
        [Name("entities")]
        public IList<Guid> Entities { get; set; }
        [Name("filtered entities")]
        public IList<Guid> FilteredEntities { get; set; }
        /// <summary>
        /// Kept as a nullable int, so an empty cell yields null rather than zero.
        /// </summary>
        [Name("number of dirty objects")]
        public int? NumberOfDirtyObjects { get; set; }
        [Name("selected entity")]
        public Guid? SelectedEntity { get; set; }
    }
}
