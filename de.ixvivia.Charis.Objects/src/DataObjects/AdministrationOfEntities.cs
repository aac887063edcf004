/*
 * Holds one administration record for entities as plain data: a search text, a message, two Guid
 * lists, a dirty-object count and a selection. Attributes give each property its CsvHelper header
 * and System.Text.Json name, so one instance works for both formats.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class AdministrationOfEntities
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
        /// <summary>
        /// This is stored only. Nothing in this class applies it to Entities or fills
        /// FilteredEntities from it.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("search string")]
        [System.Text.Json.Serialization.JsonPropertyName("searchString")]
        public String SearchString { get; set; }
        [CsvHelper.Configuration.Attributes.Name("user message")]
        [System.Text.Json.Serialization.JsonPropertyName("userMessage")]
        public String UserMessage { get; set; }
        /// <summary>
        /// Entities and FilteredEntities are separate lists that are both null by default. Setting
        /// one does not change the other.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("entities")]
        [System.Text.Json.Serialization.JsonPropertyName("entities")]
        public IList<Guid> Entities { get; set; }
        [CsvHelper.Configuration.Attributes.Name("filtered entities")]
        [System.Text.Json.Serialization.JsonPropertyName("filteredEntities")]
        public IList<Guid> FilteredEntities { get; set; }
        /// <summary>
        /// Because the count is nullable, null (not supplied) is distinct from 0 (supplied as
        /// none).
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("number of dirty objects")]
        [System.Text.Json.Serialization.JsonPropertyName("numberOfDirtyObjects")]
        public int? NumberOfDirtyObjects { get; set; }
        /// <summary>
        /// This may be null. No code here requires it to be in Entities or FilteredEntities.
        /// </summary>
        [CsvHelper.Configuration.Attributes.Name("selected entity")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedEntity")]
        public Guid? SelectedEntity { get; set; }
    }
}
