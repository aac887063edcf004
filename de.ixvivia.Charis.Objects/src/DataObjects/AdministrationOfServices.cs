/*
 * Holds one administration record for services as plain data. Each property carries a CsvHelper
 * header and a System.Text.Json name, so one instance serves both formats. Nullable scalars keep
 * absent values null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfServices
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
        /// The CSV header is "Besitzer" and the JSON name is "owner". Each attribute applies only
        /// to its own format.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This list of Guid values has no initializer, so it remains null until set.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("services")]
        [System.Text.Json.Serialization.JsonPropertyName("services")]
        public IList<Guid> Services { get; set; }
        /// <summary>
        /// This is stored independently. No code here checks it against Services.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected service")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedService")]
        public Guid? SelectedService { get; set; }
    }
}
