using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    /// <summary>
    /// Selection state for the document templates screen. Unlike several sibling classes, the owner
    /// column is named "owner" in both CSV and JSON.
    /// </summary>
    public class AdministrationOfDocumentTemplates
    {
        [CsvHelper.Configuration.Attributes.Name("ID")]
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public int? Id { get; set; }
        [CsvHelper.Configuration.Attributes.Name("LOID")]
        [System.Text.Json.Serialization.JsonPropertyName("loid")]
        public Guid? Loid { get; set; }
        [CsvHelper.Configuration.Attributes.Name("created on")]
        [System.Text.Json.Serialization.JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("updated on")]
        [System.Text.Json.Serialization.JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [CsvHelper.Configuration.Attributes.Name("sort key")]
        [System.Text.Json.Serialization.JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }
        [CsvHelper.Configuration.Attributes.Name("owner")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        [CsvHelper.Configuration.Attributes.Name("document templates")]
        [System.Text.Json.Serialization.JsonPropertyName("documentTemplates")]
        public IList<Guid> DocumentTemplates { get; set; }
        /// <summary>
        /// This is a GUID, not an index into DocumentTemplates, so reordering the list does not
        /// change which template is selected.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected document template")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedDocumentTemplate")]
        public Guid? SelectedDocumentTemplate { get; set; }
    }
}
