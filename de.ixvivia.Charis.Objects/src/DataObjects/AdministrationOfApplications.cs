/*
 * Holds one administration record for applications as plain data. Attributes map each property to
 * a CsvHelper header and a System.Text.Json name, so the same instance serves both formats. All
 * scalars are nullable, so missing values stay null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfApplications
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
        /// The CSV header "Besitzer" differs from the JSON name "owner". Each format only sees its
        /// own name, so a rename must be made in both places to keep the formats aligned.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This is a list of Guid values with no initializer, so it is null unless set.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("applications")]
        [System.Text.Json.Serialization.JsonPropertyName("applications")]
        public IList<Guid> Applications { get; set; }
        /// <summary>
        /// This Guid is kept separately. No code here ties it to an entry of Applications.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected application")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedApplication")]
        public Guid? SelectedApplication { get; set; }
    }
}
