/*
 * Defines one row of the document-templates administration object for CsvHelper. Each Name
 * attribute binds a property to a column header, and DocumentTemplates lists the administered
 * templates as Guids.
 */
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class AdministrationOfDocumentTemplates {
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
        [Name("document templates")]
        public IList<Guid> DocumentTemplates { get; set; }
    }
}
