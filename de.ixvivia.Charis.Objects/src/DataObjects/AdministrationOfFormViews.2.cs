/*
 * CsvHelper row for the form-views administration object. It carries the shared identity,
 * timestamp, sort and owner columns, a search text, one entity, a privilege chosen from a list of
 * allowed ones, a message and the administered form views, all references given as Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfFormViews {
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
        [Name("entity")]
        public Guid? Entity { get; set; }
        /// <summary>
        /// Candidate privileges; the Privilege property holds a separate single Guid, and nothing
        /// here checks that it is in this list.
        /// </summary>
        [Name("allowed privileges")]
        public IList<Guid> AllowedPrivileges { get; set; }
        [Name("privilege")]
        public Guid? Privilege { get; set; }
        [Name("user message")]
        public string? UserMessage { get; set; }
        [Name("form views")]
        public IList<Guid> FormViews { get; set; }
    }
}
