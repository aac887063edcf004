using CsvHelper.Configuration.Attributes;
using System;
using System.Globalization;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    /// <summary>
    /// This is the data object for the type Application type.
    /// </summary>
    public class ApplicationType
    {

        #region Properties

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        	[Name("ID")]
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the loid.
        /// </summary>
        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Guid? Loid { get; set; }

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the updated on.
        /// </summary>
        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Gets or sets the sort key.
        /// </summary>
        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Name("name")]
        [JsonPropertyName("name")]
        public string? Name { get; set; }

        /// <summary>
        /// Gets or sets the technical name.
        /// </summary>
        [Name("technical name")]
        [JsonPropertyName("technicalName")]
        public string? TechnicalName { get; set; }

        /// <summary>
        /// Gets or sets the template project guid.
        /// </summary>
        [Name("template project GUID")]
        [JsonPropertyName("templateProjectGuid")]
        public Guid? TemplateProjectGuid { get; set; }

        #endregion

    }
}
