/*
 * Holds one administration record for application types as plain data, with no behaviour of its
 * own. Each property has a CsvHelper header name and a System.Text.Json property name, so one
 * instance can be read from or written to either CSV or JSON. Every scalar is nullable, so an
 * absent value stays null rather than becoming zero or an empty Guid.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfApplicationTypes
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
        /// <summary>
        /// The CSV header is "Besitzer" but the JSON name is "owner". The two mappings are
        /// independent, so renaming one leaves the other format unchanged.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// Holds Guid values, not objects. There is no initializer, so the list stays null until it
        /// is assigned or read in.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("application types")]
        [System.Text.Json.Serialization.JsonPropertyName("applicationTypes")]
        public IList<Guid> ApplicationTypes { get; set; }
        /// <summary>
        /// Nothing in this class checks that this Guid appears in ApplicationTypes.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected application type")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedApplicationType")]
        public Guid? SelectedApplicationType { get; set; }
    }
}
