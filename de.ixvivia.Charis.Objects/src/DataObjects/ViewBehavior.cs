/*
 * Holds one view behavior record as nullable properties, each mapped to a spaced CSV header for
 * CsvHelper and to a camelCase JSON key for System.Text.Json. Most of its fields are Guid-valued
 * links (form views, a widget, a behavior and two conditions) or Guid lists. The rest are display
 * settings such as caption, image and alignment. No property has a default, so a JSON key that is
 * absent leaves null and consumers must handle null for every field.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects {
    public class ViewBehavior {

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

        /// <summary>
        /// Four separate form view Guids follow, each with its own column and key. Any of them may
        /// be set or null on its own.
        /// </summary>
        [Name("form view")]
        [JsonPropertyName("formView")]
        public Guid? FormView { get; set; }

        [Name("additional form view")]
        [JsonPropertyName("additionalFormView")]
        public Guid? AdditionalFormView { get; set; }

        [Name("auto start form view")]
        [JsonPropertyName("autoStartFormView")]
        public Guid? AutoStartFormView { get; set; }

        [Name("form view widget")]
        [JsonPropertyName("formViewWidget")]
        public Guid? FormViewWidget { get; set; }

        /// <summary>
        /// A list of Guids. A null list and an empty list are distinct values after
        /// deserialization.
        /// </summary>
        [Name("allowed behaviors")]
        [JsonPropertyName("allowedBehaviors")]
        public IList<Guid>? AllowedBehaviors { get; set; }

        [Name("behavior")]
        [JsonPropertyName("behavior")]
        public Guid? Behavior { get; set; }

        [Name("confirmation question")]
        [JsonPropertyName("confirmationQuestion")]
        public string? ConfirmationQuestion { get; set; }

        [Name("comment")]
        [JsonPropertyName("comment")]
        public string? Comment { get; set; }

        /// <summary>
        /// Stored as a free-form string. The class does not parse or validate the shortcut text.
        /// </summary>
        [Name("keyboard shortcut")]
        [JsonPropertyName("keyboardShortcut")]
        public string? KeyboardShortcut { get; set; }

        [Name("image index")]
        [JsonPropertyName("imageIndex")]
        public int? ImageIndex { get; set; }

        [Name("image")]
        [JsonPropertyName("image")]
        public string? Image { get; set; }
        /// <summary>
        /// Has no mapping attributes. CsvHelper therefore looks for a header named
        /// "Image_FileName", and System.Text.Json uses the property name as adjusted by any naming
        /// policy in its options.
        /// </summary>
        public string? Image_FileName { get; set; }

        [Name("requires validity")]
        [JsonPropertyName("requiresValidity")]
        public bool? RequiresValidity { get; set; }

        [Name("align right")]
        [JsonPropertyName("alignRight")]
        public bool? AlignRight { get; set; }

        [Name("preferred caption")]
        [JsonPropertyName("preferredCaption")]
        public string? PreferredCaption { get; set; }

        [Name("show caption")]
        [JsonPropertyName("showCaption")]
        public bool? ShowCaption { get; set; }

        /// <summary>
        /// Has the longest header in the class. CSV input must spell it exactly, spaces included,
        /// for CsvHelper to match it.
        /// </summary>
        [Name("allowed values for boolean attributes")]
        [JsonPropertyName("allowedValuesForBooleanAttributes")]
        public IList<Guid>? AllowedValuesForBooleanAttributes { get; set; }

        /// <summary>
        /// The visibility and enabling conditions are single nullable Guids. Null means no
        /// condition was given.
        /// </summary>
        [Name("visibility condition")]
        [JsonPropertyName("visibilityCondition")]
        public Guid? VisibilityCondition { get; set; }

        [Name("enabling condition")]
        [JsonPropertyName("enablingCondition")]
        public Guid? EnablingCondition { get; set; }

        [Name("name")]
        [JsonPropertyName("name")]
        public string? Name { get; set; }
    }
}
