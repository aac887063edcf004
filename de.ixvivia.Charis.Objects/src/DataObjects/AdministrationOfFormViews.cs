/*
 * Holds one administration record for form views as plain data: a search text, an entity
 * reference, allowed privileges, the chosen privilege, a message and the form views by Guid. Each
 * property maps to a CsvHelper header and a System.Text.Json name. The chosen privilege exists
 * twice, as the obsolete Privilege and as PrivilegeRef.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfFormViews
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
        [CsvHelper.Configuration.Attributes.Name("search string")]
        [System.Text.Json.Serialization.JsonPropertyName("searchString")]
        public String SearchString { get; set; }
        /// <summary>
        /// This is a single nullable Guid, so an unset entity is null rather than Guid.Empty.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("entity")]
        [System.Text.Json.Serialization.JsonPropertyName("entity")]
        public Guid? Entity { get; set; }
        /// <summary>
        /// This list is independent of Privilege and PrivilegeRef. No check here keeps the chosen
        /// privilege inside it.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("allowed privileges")]
        [System.Text.Json.Serialization.JsonPropertyName("allowedPrivileges")]
        public IList<Guid> AllowedPrivileges { get; set; }
        /// <summary>
        /// Obsolete only raises compiler warnings where the property is used. Both CSV and JSON
        /// still read and write it under "privilege".
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("privilege")]
        [System.Text.Json.Serialization.JsonPropertyName("privilege")]
        [Obsolete("please use PrivilegeRef instead")]
        public Guid? Privilege { get; set; }
        /// <summary>
        /// This is serialized separately under "privilegeRef". Nothing copies values between it and
        /// Privilege, so the two can differ in a loaded instance.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("privilege ref")]
        [System.Text.Json.Serialization.JsonPropertyName("privilegeRef")]
        public Guid? PrivilegeRef { get; set; }
        [CsvHelper.Configuration.Attributes.Name("user message")]
        [System.Text.Json.Serialization.JsonPropertyName("userMessage")]
        public String UserMessage { get; set; }
        [CsvHelper.Configuration.Attributes.Name("form views")]
        [System.Text.Json.Serialization.JsonPropertyName("formViews")]
        public IList<Guid> FormViews { get; set; }
        /// <summary>
        /// This is not tied to FormViews by any code in this class.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected form view")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedFormView")]
        public Guid? SelectedFormView { get; set; }
    }
}
