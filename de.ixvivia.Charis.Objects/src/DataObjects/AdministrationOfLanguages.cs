/*
 * Holds one administration record for languages as plain data. Each property is bound to a
 * CsvHelper header and a System.Text.Json name, and nullable types let missing values stay null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfLanguages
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
        /// The CSV uses the header "Besitzer" while JSON uses "owner". The two are maintained
        /// independently.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This holds Guid values. It defaults to null, so check before use.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("languages")]
        [System.Text.Json.Serialization.JsonPropertyName("languages")]
        public IList<Guid> Languages { get; set; }
        /// <summary>
        /// This may reference any Guid or be null. Membership in Languages is not enforced.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected language")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedLanguage")]
        public Guid? SelectedLanguage { get; set; }
    }
}
