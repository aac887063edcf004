/*
 * Describes one form view as a flat CSV and JSON record: CsvHelper reads the Name attribute as the
 * header text, and System.Text.Json uses JsonPropertyName as the key. The view points to its
 * entity, widgets, behaviors and entry points only through Guid values, and it carries single
 * selected Guids next to those lists. Nullable types let an absent value stay null.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class FormView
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

        /// <summary>
        /// A Guid, not an Entity object, so nothing here loads or checks the referenced entity; it
        /// is null when no value was given.
        /// </summary>
        [Name("entity")]
        [JsonPropertyName("entity")]
        public Guid? Entity { get; set; }

        [Name("name")]
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [Name("comment")]
        [JsonPropertyName("comment")]
        public string Comment { get; set; }

        [Name("widgets")]
        [JsonPropertyName("widgets")]
        public IList<Guid> Widgets { get; set; }

        /// <summary>
        /// The three view behavior lists are independent. Nothing here stops a Guid from appearing
        /// in more than one of them, or requires AutoStartViewBehaviors to be a subset of
        /// ViewBehaviors.
        /// </summary>
        [Name("view behaviors")]
        [JsonPropertyName("viewBehaviors")]
        public IList<Guid> ViewBehaviors { get; set; }

        [Name("additional view behaviors")]
        [JsonPropertyName("additionalViewBehaviors")]
        public IList<Guid> AdditionalViewBehaviors { get; set; }

        [Name("auto start view behaviors")]
        [JsonPropertyName("autoStartViewBehaviors")]
        public IList<Guid> AutoStartViewBehaviors { get; set; }

        /// <summary>
        /// Obsolete only makes the compiler warn where code uses the property. The Name and
        /// JsonPropertyName attributes remain, so CsvHelper and System.Text.Json still read and
        /// write this column and key next to the view behavior lists.
        /// </summary>
        [Name("behaviors")]
        [JsonPropertyName("behaviors")]
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Guid> Behaviors { get; set; }

        [Name("additional behaviors")]
        [JsonPropertyName("additionalBehaviors")]
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Guid> AdditionalBehaviors { get; set; }

        [Name("auto start behaviors")]
        [JsonPropertyName("autoStartBehaviors")]
        [Obsolete("replaced by attribute using \"view behavior\"")]
        public IList<Guid> AutoStartBehaviors { get; set; }

        /// <summary>
        /// ReadOnly, AutoSave and the other bool? settings have three states, with null meaning not
        /// given, so a check such as ReadOnly == true treats a missing value as false.
        /// </summary>
        [Name("read-only")]
        [JsonPropertyName("readOnly")]
        public bool? ReadOnly { get; set; }

        [Name("auto-save")]
        [JsonPropertyName("autoSave")]
        public bool? AutoSave { get; set; }

        [Name("hidden")]
        [JsonPropertyName("hidden")]
        public bool? Hidden { get; set; }

        [Name("hide title bar")]
        [JsonPropertyName("hideTitleBar")]
        public bool? HideTitleBar { get; set; }

        [Name("fore color")]
        [JsonPropertyName("foreColor")]
        public string ForeColor { get; set; }

        [Name("back color")]
        [JsonPropertyName("backColor")]
        public string BackColor { get; set; }

        [Name("no code generation")]
        [JsonPropertyName("noCodeGeneration")]
        public bool? NoCodeGeneration { get; set; }

        [Name("user entry points")]
        [JsonPropertyName("userEntryPoints")]
        public IList<Guid> UserEntryPoints { get; set; }

        [Name("fullname")]
        [JsonPropertyName("fullname")]
        public string Fullname { get; set; }

        [Name("selected form view widget")]
        [JsonPropertyName("selectedFormViewWidget")]
        public Guid? SelectedFormViewWidget { get; set; }

        [Name("selected behavior")]
        [JsonPropertyName("selectedBehavior")]
        public Guid? SelectedBehavior { get; set; }

        [Name("selected view behavior")]
        [JsonPropertyName("selectedViewBehavior")]
        public Guid? SelectedViewBehavior { get; set; }

        /// <summary>
        /// Each of the three selected view behavior Guids is named after one list: ViewBehaviors,
        /// AdditionalViewBehaviors or AutoStartViewBehaviors. No code here checks that the Guid is
        /// actually in that list.
        /// </summary>
        [Name("selected view behavior in additional view behaviors")]
        [JsonPropertyName("selectedViewBehaviorInAdditionalViewBehaviors")]
        public Guid? SelectedViewBehaviorInAdditionalViewBehaviors { get; set; }

        [Name("selected view behavior in auto start view behaviors")]
        [JsonPropertyName("selectedViewBehaviorInAutoStartViewBehaviors")]
        public Guid? SelectedViewBehaviorInAutoStartViewBehaviors { get; set; }
    }
}
