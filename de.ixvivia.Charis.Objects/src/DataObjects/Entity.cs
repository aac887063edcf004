/*
 * Describes one entity definition as a flat record that CsvHelper can read or write as CSV and
 * System.Text.Json as JSON. Every property except HtmlTemplate_FileName carries two names: the
 * Name attribute gives the CSV header text, with spaces, and JsonPropertyName gives the camelCase
 * JSON key, so the two formats are named independently. The class holds no logic. Scalar values
 * are nullable, so an absent value stays null instead of becoming 0 or false, and related records
 * are held as Guid values or lists of Guid values.
 */
using Humanizer;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class Entity
    {
        /// <summary>
        /// Both Id and Loid are nullable, and nothing in the class requires either to be set or to
        /// be unique.
        /// </summary>
        [Name("ID")][System.Text.Json.Serialization.JsonPropertyName("id")] public int? Id { get; set; }

        [Name("LOID")][System.Text.Json.Serialization.JsonPropertyName("loid")] public Guid? Loid { get; set; }

        /// <summary>
        /// Timestamps are DateTime?, which System.Text.Json reads and writes as ISO 8601 text; the
        /// class applies no time zone rule of its own, so each value keeps whatever Kind the reader
        /// produced.
        /// </summary>
        [Name("created on")][System.Text.Json.Serialization.JsonPropertyName("createdOn")] public DateTime? CreatedOn { get; set; }

        [Name("updated on")][System.Text.Json.Serialization.JsonPropertyName("updatedOn")] public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        [System.Text.Json.Serialization.JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        [Name("name")]
        [System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name { get; set; }

        [Name("name for plural")]
        [System.Text.Json.Serialization.JsonPropertyName("nameForPlural")]
        public string NameForPlural { get; set; }

        [Name("technical name")]
        [System.Text.Json.Serialization.JsonPropertyName("technicalName")]
        public string TechnicalName { get; set; }

        [Name("database table name")]
        [System.Text.Json.Serialization.JsonPropertyName("databaseTableName")]
        public string DatabaseTableName { get; set; }

        [Name("comment")]
        [System.Text.Json.Serialization.JsonPropertyName("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// The bool? flags have three states, with null meaning no value was given, so a test such
        /// as ModelData == true treats null the same as false.
        /// </summary>
        [Name("model data")]
        [System.Text.Json.Serialization.JsonPropertyName("modelData")]
        public bool? ModelData { get; set; }

        [Name("copy model data")]
        [System.Text.Json.Serialization.JsonPropertyName("copyModelData")]
        public bool? CopyModelData { get; set; }

        [Name("referenced by LOID")]
        [System.Text.Json.Serialization.JsonPropertyName("referencedByLOID")]
        public bool? ReferencedByLOID { get; set; }

        [Name("hidden")]
        [System.Text.Json.Serialization.JsonPropertyName("hidden")]
        public bool? Hidden { get; set; }

        /// <summary>
        /// Attributes and FilteredAttributes are separate lists, and nothing here keeps the
        /// filtered one a subset of the full one or ties it to AttributeSearchString. An unset list
        /// is null, not empty, and System.Text.Json fills an IList&lt;Guid&gt; with a
        /// List&lt;Guid&gt; when reading.
        /// </summary>
        [Name("attributes")]
        [System.Text.Json.Serialization.JsonPropertyName("attributes")]
        public IList<Guid> Attributes { get; set; }

        [Name("filtered attributes")]
        [System.Text.Json.Serialization.JsonPropertyName("filteredAttributes")]
        public IList<Guid> FilteredAttributes { get; set; }

        /// <summary>
        /// A single Guid rather than a list, and it is not checked against Attributes here.
        /// </summary>
        [Name("identifying attribute")]
        [System.Text.Json.Serialization.JsonPropertyName("identifyingAttribute")]
        public Guid? IdentifyingAttribute { get; set; }

        [Name("attribute search string")]
        [System.Text.Json.Serialization.JsonPropertyName("attributeSearchString")]
        public string AttributeSearchString { get; set; }

        [Name("filtered attributes display string")]
        [System.Text.Json.Serialization.JsonPropertyName("filteredAttributesDisplayString")]
        public string FilteredAttributesDisplayString { get; set; }

        [Name("behaviors")]
        [System.Text.Json.Serialization.JsonPropertyName("behaviors")]
        public IList<Guid> Behaviors { get; set; }

        [Name("filtered behaviors")]
        [System.Text.Json.Serialization.JsonPropertyName("filteredBehaviors")]
        public IList<Guid> FilteredBehaviors { get; set; }

        [Name("behavior search string")]
        [System.Text.Json.Serialization.JsonPropertyName("behaviorSearchString")]
        public string BehaviorSearchString { get; set; }

        [Name("include behaviors with implementation")]
        [System.Text.Json.Serialization.JsonPropertyName("includeBehaviorsWithImplementation")]
        public bool? IncludeBehaviorsWithImplementation { get; set; }

        [Name("filtered behaviors display string")]
        [System.Text.Json.Serialization.JsonPropertyName("filteredBehaviorsDisplayString")]
        public string FilteredBehaviorsDisplayString { get; set; }

        [Name("form views")]
        [System.Text.Json.Serialization.JsonPropertyName("formViews")]
        public IList<Guid> FormViews { get; set; }

        [Name("table views")]
        [System.Text.Json.Serialization.JsonPropertyName("tableViews")]
        public IList<Guid> TableViews { get; set; }

        /// <summary>
        /// Colors are plain strings that pass through unchanged, because no parsing or validation
        /// of their format happens here.
        /// </summary>
        [Name("fore color")]
        [System.Text.Json.Serialization.JsonPropertyName("foreColor")]
        public string ForeColor { get; set; }

        [Name("back color")]
        [System.Text.Json.Serialization.JsonPropertyName("backColor")]
        public string BackColor { get; set; }

        [Name("allowed values for identifying attribute")]
        [System.Text.Json.Serialization.JsonPropertyName("allowedValuesForIdentifyingAttribute")]
        public IList<Guid> AllowedValuesForIdentifyingAttribute { get; set; }

        [Name("super class")]
        [System.Text.Json.Serialization.JsonPropertyName("superClass")]
        public string SuperClass { get; set; }

        [Name("legacy loid")]
        [System.Text.Json.Serialization.JsonPropertyName("legacyLoid")]
        public Guid? LegacyLoid { get; set; }

        [Name("document templates")]
        [System.Text.Json.Serialization.JsonPropertyName("documentTemplates")]
        public IList<Guid> DocumentTemplates { get; set; }

        [Name("HTML template")]
        [System.Text.Json.Serialization.JsonPropertyName("htmlTemplate")]
        public string HtmlTemplate { get; set; }

        /// <summary>
        /// Without Name or JsonPropertyName, this property falls back to the libraries' defaults.
        /// CsvHelper matches a header equal to the member name HtmlTemplate_FileName, and
        /// System.Text.Json uses that same name unless the serializer options set a naming policy,
        /// so it does not follow its neighbours' naming scheme.
        /// </summary>
        public string HtmlTemplate_FileName { get; set; }

        [Name("error message for technical name")]
        [System.Text.Json.Serialization.JsonPropertyName("errorMessageForTechnicalName")]
        public string ErrorMessageForTechnicalName { get; set; }

        /// <summary>
        /// Each selected property holds one Guid or null, and nothing in the class checks that the
        /// Guid occurs in the matching list, for example SelectedFormView in FormViews.
        /// </summary>
        [Name("selected form view")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedFormView")]
        public Guid? SelectedFormView { get; set; }

        [Name("selected table view")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedTableView")]
        public Guid? SelectedTableView { get; set; }

        [Name("selected attribute")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedAttribute")]
        public Guid? SelectedAttribute { get; set; }

        [Name("selected behavior")]
        [System.Text.Json.Serialization.JsonPropertyName("selectedBehavior")]
        public Guid? SelectedBehavior { get; set; }
    }
}
