/*
 * Holds one user privilege row, mapped to CSV headers by CsvHelper attributes and to JSON keys by
 * System.Text.Json attributes. It links a user Guid to a privilege Guid through all-nullable
 * properties.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class UserPrivilege {

        [Name("ID")]
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Guid? Loid { get; set; }

        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        [Name("user")]
        [JsonPropertyName("user")]
        public Guid? User { get; set; }

        /// <summary>
        /// Obsolete, so any use triggers a compiler warning that points to PrivilegeRef. Both
        /// properties are still serialized, which means a record can carry either one, both or
        /// neither.
        /// </summary>
        [Obsolete("please use attribute PrivilegeRef instead")]
        [Name("privilege")]
        [JsonPropertyName("privilege")]
        public Guid? Privilege { get; set; }

        [Name("privilege ref")]
        [JsonPropertyName("privilegeRef")]
        public Guid? PrivilegeRef { get; set; }
    }
}
