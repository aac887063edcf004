using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    /// <summary>
    /// This is the data object for the type Attribute.
    /// </summary>
    public class Attribute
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
        /// Gets or sets the entity.
        /// </summary>
        [Name("entity")]
        [JsonPropertyName("entity")]
        public Guid? Entity { get; set; }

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
        /// Gets or sets the attribute type.
        /// </summary>
        [Name("attribute type")]
        [JsonPropertyName("attributeType")]
        public Guid? AttributeType { get; set; }

        /// <summary>
        /// Gets or sets the format string.
        /// </summary>
        [Name("format string")]
        [JsonPropertyName("formatString")]
        public string? FormatString { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        [Name("comment")]
        [JsonPropertyName("comment")]
        public string? Comment { get; set; }

        /// <summary>
        /// Gets or sets the minimum cardinality.
        /// </summary>
        [Name("minimum cardinality")]
        [JsonPropertyName("minimumCardinality")]
        public int? MinimumCardinality { get; set; }

        /// <summary>
        /// Gets or sets the maximum cardinality.
        /// </summary>
        [Name("maximum cardinality")]
        [JsonPropertyName("maximumCardinality")]
        public int? MaximumCardinality { get; set; }

        /// <summary>
        /// Gets or sets the is reference.
        /// </summary>
        [Name("is reference")]
        [JsonPropertyName("isReference")]
        public bool? IsReference { get; set; }

        /// <summary>
        /// Gets or sets the referenced entity.
        /// </summary>
        [Name("referenced entity")]
        [JsonPropertyName("referencedEntity")]
        public Guid? ReferencedEntity { get; set; }

        /// <summary>
        /// Gets or sets the inverse attribute.
        /// </summary>
        [Name("inverse attribute")]
        [JsonPropertyName("inverseAttribute")]
        public Guid? InverseAttribute { get; set; }

        /// <summary>
        /// Gets or sets the inverse attribute target.
        /// </summary>
        [Name("inverse attribute target")]
        [JsonPropertyName("inverseAttributeTarget")]
        public Guid? InverseAttributeTarget { get; set; }

        /// <summary>
        /// Gets or sets the allowed values attribute.
        /// </summary>
        [Name("allowed values attribute")]
        [JsonPropertyName("allowedValuesAttribute")]
        public Guid? AllowedValuesAttribute { get; set; }

        /// <summary>
        /// Gets or sets the suggested values attribute.
        /// </summary>
        [Name("suggested values attribute")]
        [JsonPropertyName("suggestedValuesAttribute")]
        public Guid? SuggestedValuesAttribute { get; set; }

        /// <summary>
        /// Gets or sets the run code when changed.
        /// </summary>
        [Name("run code when changed")]
        [JsonPropertyName("runCodeWhenChanged")]
        public bool? RunCodeWhenChanged { get; set; }

        /// <summary>
        /// Gets or sets the run code for value.
        /// </summary>
        [Name("run code for value")]
        [JsonPropertyName("runCodeForValue")]
        public bool? RunCodeForValue { get; set; }

        /// <summary>
        /// Gets or sets the embed in export.
        /// </summary>
        [Name("embed in export")]
        [JsonPropertyName("embedInExport")]
        public bool? EmbedInExport { get; set; }

        /// <summary>
        /// Gets or sets the exclude from export.
        /// </summary>
        [Name("exclude from export")]
        [JsonPropertyName("excludeFromExport")]
        public bool? ExcludeFromExport { get; set; }

        /// <summary>
        /// Gets or sets the hidden.
        /// </summary>
        [Name("hidden")]
        [JsonPropertyName("hidden")]
        public bool? Hidden { get; set; }

        /// <summary>
        /// Gets or sets the visibility condition.
        /// </summary>
        [Name("visibility condition")]
        [JsonPropertyName("visibilityCondition")]
        public Guid? VisibilityCondition { get; set; }

        /// <summary>
        /// Gets or sets the enabling condition.
        /// </summary>
        [Name("enabling condition")]
        [JsonPropertyName("enablingCondition")]
        public Guid? EnablingCondition { get; set; }

        /// <summary>
        /// Gets or sets the editable condition.
        /// </summary>
        [Name("editable condition")]
        [JsonPropertyName("editableCondition")]
        public Guid? EditableCondition { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [Name("error message")]
        [JsonPropertyName("errorMessage")]
        public Guid? ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the warn message.
        /// </summary>
        [Name("warn message")]
        [JsonPropertyName("warnMessage")]
        public Guid? WarnMessage { get; set; }

        /// <summary>
        /// Gets or sets the info message.
        /// </summary>
        [Name("info message")]
        [JsonPropertyName("infoMessage")]
        public Guid? InfoMessage { get; set; }

        /// <summary>
        /// Gets or sets the fore color.
        /// </summary>
        [Name("fore color")]
        [JsonPropertyName("foreColor")]
        public string? ForeColor { get; set; }

        /// <summary>
        /// Gets or sets the back color.
        /// </summary>
        [Name("back color")]
        [JsonPropertyName("backColor")]
        public string? BackColor { get; set; }

        /// <summary>
        /// Gets or sets the is valid.
        /// </summary>
        [Name("is valid")]
        [JsonPropertyName("isValid")]
        public bool? IsValid { get; set; }

        /// <summary>
        /// Gets or sets the transient.
        /// </summary>
        [Name("transient")]
        [JsonPropertyName("transient")]
        public bool? Transient { get; set; }

        /// <summary>
        /// Gets or sets the inherited.
        /// </summary>
        [Name("inherited")]
        [JsonPropertyName("inherited")]
        public bool? Inherited { get; set; }

        /// <summary>
        /// Gets or sets the allowed inverse attributes.
        /// </summary>
        [Name("allowed inverse attributes")]
        [JsonPropertyName("allowedInverseAttributes")]
        public IList<Guid>? AllowedInverseAttributes { get; set; }

        /// <summary>
        /// Gets or sets the allowed values for allowed values attribute.
        /// </summary>
        [Name("allowed values for allowed values attribute")]
        [JsonPropertyName("allowedValuesForAllowedValuesAttribute")]
        public IList<Guid>? AllowedValuesForAllowedValuesAttribute { get; set; }

        /// <summary>
        /// Gets or sets the allowed values for suggested values attribute.
        /// </summary>
        [Name("allowed values for suggested values attribute")]
        [JsonPropertyName("allowedValuesForSuggestedValuesAttribute")]
        public IList<Guid>? AllowedValuesForSuggestedValuesAttribute { get; set; }

        /// <summary>
        /// Gets or sets the allowed values for inverse attribute target.
        /// </summary>
        [Name("allowed values for inverse attribute target")]
        [JsonPropertyName("allowedValuesForInverseAttributeTarget")]
        public IList<Guid>? AllowedValuesForInverseAttributeTarget { get; set; }

        /// <summary>
        /// Gets or sets the allowed values for boolean attributes.
        /// </summary>
        [Name("allowed values for boolean attributes")]
        [JsonPropertyName("allowedValuesForBooleanAttributes")]
        public IList<Guid>? AllowedValuesForBooleanAttributes { get; set; }

        /// <summary>
        /// Gets or sets the allowed values for string attributes.
        /// </summary>
        [Name("allowed values for string attributes")]
        [JsonPropertyName("allowedValuesForStringAttributes")]
        public IList<Guid>? AllowedValuesForStringAttributes { get; set; }

        /// <summary>
        /// Gets or sets the embed in export enabled.
        /// </summary>
        [Name("embed in export enabled")]
        [JsonPropertyName("embedInExportEnabled")]
        public bool? EmbedInExportEnabled { get; set; }

        /// <summary>
        /// Gets or sets the exclude from export enabled.
        /// </summary>
        [Name("exclude from export enabled")]
        [JsonPropertyName("excludeFromExportEnabled")]
        public bool? ExcludeFromExportEnabled { get; set; }

        /// <summary>
        /// Gets or sets the use lazy loading.
        /// </summary>
        [Name("use lazy loading")]
        [JsonPropertyName("useLazyLoading")]
        public bool? UseLazyLoading { get; set; }

        /// <summary>
        /// Gets or sets the can have suggested values.
        /// </summary>
        [Name("can have suggested values")]
        [JsonPropertyName("canHaveSuggestedValues")]
        public bool? CanHaveSuggestedValues { get; set; }

        /// <summary>
        /// Gets or sets the implementation.
        /// </summary>
        [Name("implementation")]
        [JsonPropertyName("implementation")]
        public string? Implementation { get; set; }

        /// <summary>
        /// Gets or sets the obsolete warning.
        /// </summary>
        [Name("obsolete warning")]
        [JsonPropertyName("obsoleteWarning")]
        public bool? ObsoleteWarning { get; set; }

        /// <summary>
        /// Gets or sets the obsolete error.
        /// </summary>
        [Name("obsolete error")]
        [JsonPropertyName("obsoleteError")]
        public bool? ObsoleteError { get; set; }

        /// <summary>
        /// Gets or sets the is obsolete.
        /// </summary>
        [Name("is obsolete")]
        [JsonPropertyName("isObsolete")]
        public bool? IsObsolete { get; set; }

        /// <summary>
        /// Gets or sets the obsolete message.
        /// </summary>
        [Name("obsolete message")]
        [JsonPropertyName("obsoleteMessage")]
        public string? ObsoleteMessage { get; set; }

        /// <summary>
        /// Gets or sets the multi valued.
        /// </summary>
        [Name("multi-valued")]
        [JsonPropertyName("multiValued")]
        public bool? MultiValued { get; set; }

        /// <summary>
        /// Gets or sets the language specific.
        /// </summary>
        [Name("language specific")]
        [JsonPropertyName("languageSpecific")]
        public bool? LanguageSpecific { get; set; }

        /// <summary>
        /// Gets or sets the suggested groups.
        /// </summary>
        [Name("suggested groups")]
        [JsonPropertyName("suggestedGroups")]
        public IList<string>? SuggestedGroups { get; set; }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        [Name("group")]
        [JsonPropertyName("group")]
        public string? Group { get; set; }

        /// <summary>
        /// Gets or sets the error message for technical name.
        /// </summary>
        [Name("error message for technical name")]
        [JsonPropertyName("errorMessageForTechnicalName")]
        public string? ErrorMessageForTechnicalName { get; set; }

        /// <summary>
        /// Gets or sets the warn message for attribute type.
        /// </summary>
        [Name("warn message for attribute type")]
        [JsonPropertyName("warnMessageForAttributeType")]
        public string? WarnMessageForAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the enforce unique values.
        /// </summary>
        [Name("enforce unique values")]
        [JsonPropertyName("enforceUniqueValues")]
        public bool? EnforceUniqueValues { get; set; }

        /// <summary>
        /// Gets or sets the enforce unique values enabled.
        /// </summary>
        [Name("enforce unique values enabled")]
        [JsonPropertyName("enforceUniqueValuesEnabled")]
        public bool? EnforceUniqueValuesEnabled { get; set; }

        #endregion

    }
}
