/*
 * Holds one row of the application-types administration object as CsvHelper reads or writes it.
 * Each Name attribute binds a property to a CSV column header, and ApplicationTypes keeps the
 * administered objects as a list of Guids.
 */
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfApplicationTypes {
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
        [Name("application types")]
        public IList<Guid> ApplicationTypes { get; set; }
    }
}
