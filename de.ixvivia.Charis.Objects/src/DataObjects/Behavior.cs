/*
 * Holds one behavior record for CSV and JSON exchange, with no logic of its own. It starts with
 * the same ID, LOID, timestamp and sort-key properties as the other record classes. Most of its
 * fields are nullable Guids, such as the form view and condition fields, which the class stores
 * without resolving. The rest are nullable bools, where null means the flag was not given rather
 * than false, three Guid lists, and strings. Image comes with a companion Image_FileName that has
 * no mapping attributes.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Behavior
{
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

    [Name("entity")]
    [JsonPropertyName("entity")]
    public Guid? Entity { get; set; }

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

    [Name("name")]
    [JsonPropertyName("name")]
    public string Name { get; set; }

    [Name("technical name")]
    [JsonPropertyName("technicalName")]
    public string TechnicalName { get; set; }

    [Name("confirmation question")]
    [JsonPropertyName("confirmationQuestion")]
    public string ConfirmationQuestion { get; set; }

    [Name("comment")]
    [JsonPropertyName("comment")]
    public string Comment { get; set; }

    [Name("keyboard shortcut")]
    [JsonPropertyName("keyboardShortcut")]
    public string KeyboardShortcut { get; set; }

    [Name("image index")]
    [JsonPropertyName("imageIndex")]
    public int? ImageIndex { get; set; }

    /// <summary>
    /// The image is kept as a single string next to Image_FileName below. Nothing in the class
    /// keeps the two consistent or sets the string's format.
    /// </summary>
    [Name("image")]
    [JsonPropertyName("image")]
    public string Image { get; set; }

    /// <summary>
    /// Has neither a Name nor a JsonPropertyName attribute, so both serializers fall back to their
    /// default handling of the name Image_FileName. It is the only string property in this class
    /// declared nullable.
    /// </summary>
    public string? Image_FileName { get; set; }

    [Name("implementation")]
    [JsonPropertyName("implementation")]
    public string Implementation { get; set; }

    [Name("requires validity")]
    [JsonPropertyName("requiresValidity")]
    public bool? RequiresValidity { get; set; }

    [Name("align right")]
    [JsonPropertyName("alignRight")]
    public bool? AlignRight { get; set; }

    [Name("parameter entity")]
    [JsonPropertyName("parameterEntity")]
    public Guid? ParameterEntity { get; set; }

    /// <summary>
    /// Paired with RunCodeForInitParameterEnabled further down. The class does not link the two, so
    /// this value can be true while the enabled flag is false or null.
    /// </summary>
    [Name("run code for init parameter")]
    [JsonPropertyName("runCodeForInitParameter")]
    public bool? RunCodeForInitParameter { get; set; }

    /// <summary>
    /// Stored apart from ParameterFormViewEnabled. A Guid can be present here whatever that flag
    /// holds.
    /// </summary>
    [Name("parameter form view")]
    [JsonPropertyName("parameterFormView")]
    public Guid? ParameterFormView { get; set; }

    [Name("inherited")]
    [JsonPropertyName("inherited")]
    public bool? Inherited { get; set; }

    [Name("preferred caption")]
    [JsonPropertyName("preferredCaption")]
    public string PreferredCaption { get; set; }

    [Name("show caption")]
    [JsonPropertyName("showCaption")]
    public bool? ShowCaption { get; set; }

    [Name("visibility condition")]
    [JsonPropertyName("visibilityCondition")]
    public Guid? VisibilityCondition { get; set; }

    [Name("enabling condition")]
    [JsonPropertyName("enablingCondition")]
    public Guid? EnablingCondition { get; set; }

    /// <summary>
    /// This list and AllowedTargetObjectAttributes are not initialised, so they stay null unless
    /// the CSV or JSON input or a caller fills them.
    /// </summary>
    [Name("allowed values for boolean attributes")]
    [JsonPropertyName("allowedValuesForBooleanAttributes")]
    public IList<Guid> AllowedValuesForBooleanAttributes { get; set; }

    [Name("parameter form view enabled")]
    [JsonPropertyName("parameterFormViewEnabled")]
    public bool? ParameterFormViewEnabled { get; set; }

    [Name("run code for init parameter enabled")]
    [JsonPropertyName("runCodeForInitParameterEnabled")]
    public bool? RunCodeForInitParameterEnabled { get; set; }

    [Name("allowed target object attributes")]
    [JsonPropertyName("allowedTargetObjectAttributes")]
    public IList<Guid> AllowedTargetObjectAttributes { get; set; }

    /// <summary>
    /// A single Guid next to the AllowedTargetObjectAttributes list. Membership in that list is not
    /// checked here.
    /// </summary>
    [Name("target object attribute")]
    [JsonPropertyName("targetObjectAttribute")]
    public Guid? TargetObjectAttribute { get; set; }

    /// <summary>
    /// Independent of CustomImplementation below and of the Implementation string. Nothing stops
    /// both flags from being true at once.
    /// </summary>
    [Name("automatically generate implementation")]
    [JsonPropertyName("automaticallyGenerateImplementation")]
    public bool? AutomaticallyGenerateImplementation { get; set; }

    [Name("custom implementation")]
    [JsonPropertyName("customImplementation")]
    public bool? CustomImplementation { get; set; }
}
