/*
 * CsvHelper row for the languages administration object. Each Name attribute maps a property to
 * its header, and Languages stores the administered languages as a list of Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfLanguages {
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
        [Name("languages")]
        public IList<Guid> Languages { get; set; }
    }
}
