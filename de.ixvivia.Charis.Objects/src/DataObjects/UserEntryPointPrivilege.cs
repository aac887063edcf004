/*
 * Holds one user entry point privilege row, mapped to CSV headers through CsvHelper attributes and
 * to JSON keys through System.Text.Json attributes. Apart from the usual bookkeeping fields, it
 * pairs a user entry point Guid with a privilege Guid.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class UserEntryPointPrivilege {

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

        [Name("user entry point")]
        [JsonPropertyName("userEntryPoint")]
        public Guid? UserEntryPoint { get; set; }

        /// <summary>
        /// Marked obsolete, so any code that reads or sets it gets a compiler warning that points
        /// to PrivilegeRef. It stays mapped to the "privilege" column and key, so inputs that still
        /// carry it keep loading.
        /// </summary>
        [Obsolete("please use PrivilegeRef instead")]
        [Name("privilege")]
        [JsonPropertyName("privilege")]
        public Guid? Privilege { get; set; }

        [Name("privilege ref")]
        [JsonPropertyName("privilegeRef")]
        public Guid? PrivilegeRef { get; set; }
    }
}
