using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    /// <summary>
    /// This is the data object for the type Administration of table view.
    /// </summary>
    public class AdministrationOfTableViews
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
        /// Gets or sets the owner.
        /// </summary>
        [Name("owner")]
        [JsonPropertyName("owner")]
        public Guid? Owner { get; set; }

        /// <summary>
        /// Gets or sets the search string.
        /// </summary>
        [Name("search string")]
        [JsonPropertyName("searchString")]
        public string? SearchString { get; set; }

        /// <summary>
        /// Gets or sets the entity.
        /// </summary>
        [Name("entity")]
        [JsonPropertyName("entity")]
        public Guid? Entity { get; set; }

        /// <summary>
        /// Gets or sets the user message.
        /// </summary>
        [Name("user message")]
        [JsonPropertyName("userMessage")]
        public string? UserMessage { get; set; }

        /// <summary>
        /// Gets or sets the table views.
        /// </summary>
        [Name("table views")]
        [JsonPropertyName("tableViews")]
        public IList<Guid>? TableViews { get; set; }

        /// <summary>
        /// Gets or sets the selected table view.
        /// </summary>
        [Name("selected table view")]
        [JsonPropertyName("selectedTableView")]
        public Guid? SelectedTableView { get; set; }

        #endregion

    }
}
