/*
 * Holds one administration record for privileges as plain data. CsvHelper and System.Text.Json map
 * each property through its name attributes, and nullable scalars let missing values stay null.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfPrivileges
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
        /// The CSV header "Besitzer" differs from the JSON name "owner". A rename must touch both
        /// attributes to keep the formats aligned.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("Besitzer")]
        [System.Text.Json.Serialization.JsonPropertyName("owner")]
        public Guid? Owner { get; set; }
        /// <summary>
        /// This holds Guid values and is null until assigned.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("privileges")]
        [System.Text.Json.Serialization.JsonPropertyName("privileges")]
        public IList<Guid> Privileges { get; set; }
        /// <summary>
        /// This is not validated against Privileges. It can be null or any Guid.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected privilege")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedPrivilege")]
        public Guid? SelectedPrivilege { get; set; }
    }
}
