/*
 * Holds the five nullable boolean display options of a ParameterForEntityDiagram row and moves
 * them between this object, the database, XML, JSON and lightweight data objects. Each option
 * lives in a BooleanValue holder created in the constructor, and the plain properties only read
 * and write that holder's _Value, so amendment tracking, reinitialisation and quiet assignment all
 * go through the holders. Each overriding method calls its base member before it touches the five
 * options, so the base columns Id, Loid, CreatedOn, UpdatedOn and SortKey stay with the base
 * class. The static helpers build SQL text or load object lists by forwarding to the generic
 * Object methods with this entity type.
 */
#pragma warning disable 1591, 168, 219, 414, 649
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.Text.Json;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Serialization;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using Number = System.Int64;
using Text = System.String;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
namespace de.ixvivia.Charis.Objects.Objects {
    public abstract partial class ParameterForEntityDiagramBase : de.ixvivia.Charis.Objects.Abstract.Object {

        /// <summary>
        /// The table name used for persistence. It matches the static TableName and
        /// EntityTechnicalName, so all three must change together.
        /// </summary>
        public override string DbTableName => "ParameterForEntityDiagram";

        /// <summary>
        /// Returns the fixed count 1 whatever the object's state, even though
        /// CompositionPropertyNames below is empty.
        /// </summary>
        public int GetCompositionObjectsCount() {
            return 1;
        }

        /// <summary>
        /// Copies the base fields and then the five options from source. The progress observer is
        /// optional and receives the source's text form as its message. If source is null, each
        /// option becomes null through the null-conditional reads.
        /// </summary>
        public virtual void DeepCopyFrom(ParameterForEntityDiagram source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The cast picks the base Object overload, so this call does not recurse into this
            // method.
            base.DeepCopyFrom((Object)source);
            // The assignments run in quiet mode, and the finally block stops quiet mode even when
            // an assignment throws.
            this.StartQuietMode();
            try {
                this.ShowAdministrationEntities = source?.ShowAdministrationEntities;
                this.ShowParameterEntities = source?.ShowParameterEntities;
                this.ShowAllReferences = source?.ShowAllReferences;
                this.ShowSelfReferences = source?.ShowSelfReferences;
                this.ShowNetworkOfTheSelectedEntityOnly = source?.ShowNetworkOfTheSelectedEntityOnly;
            }
            finally {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// Should load all properties (should not use lazy loading for properties). Used prior to an update form.
        /// </summary>
        public override void DeepLoad() {
            // Start time for the duration entry that the finally block writes to the trace log.
            var start = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try {
                // Each check reads a property through its getter, so every value, base and option
                // alike, is evaluated once. The branch bodies only call doNothing, so nothing here
                // changes state.
                if (Id == null) {
                    doNothing();
                }
                if (Loid == null) {
                    doNothing();
                }
                if (CreatedOn == null) {
                    doNothing();
                }
                if (UpdatedOn == null) {
                    doNothing();
                }
                if (SortKey == null) {
                    doNothing();
                }
                if (ShowAdministrationEntities == null) {
                    doNothing();
                }
                if (ShowParameterEntities == null) {
                    doNothing();
                }
                if (ShowAllReferences == null) {
                    doNothing();
                }
                if (ShowSelfReferences == null) {
                    doNothing();
                }
                if (ShowNetworkOfTheSelectedEntityOnly == null) {
                    doNothing();
                }
            }
            finally {
                // Quiet mode ends and the duration is logged even if base.DeepLoad or a getter
                // throws.
                this.StopQuietMode();
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }

        /// <summary>
        /// Creates one BooleanValue holder per option, each bound to this object and given the
        /// property name through nameof, so renaming a property keeps the holder's name in step.
        /// The holders must exist before any property is read, because every getter dereferences
        /// its holder.
        /// </summary>
        protected ParameterForEntityDiagramBase() {
            this.v_ShowAdministrationEntities = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, nameof(ShowAdministrationEntities), false);
            this.v_ShowParameterEntities = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, nameof(ShowParameterEntities), false);
            this.v_ShowAllReferences = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, nameof(ShowAllReferences), false);
            this.v_ShowSelfReferences = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, nameof(ShowSelfReferences), false);
            this.v_ShowNetworkOfTheSelectedEntityOnly = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, nameof(ShowNetworkOfTheSelectedEntityOnly), false);
        }

        /// <summary>
        /// Every option property is nullable: null stands for "no value" and is passed through
        /// unchanged to the database, XML and data objects.
        /// </summary>
        public bool? ShowAdministrationEntities {
            get => this.v_ShowAdministrationEntities._Value;
            set => this.v_ShowAdministrationEntities._Value = value;
        }
        /// <summary>
        /// The holder is get-only and assigned once in the constructor, so the same instance tracks
        /// this option for the object's lifetime.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_ShowAdministrationEntities { get; }
        public bool? ShowParameterEntities {
            get => this.v_ShowParameterEntities._Value;
            set => this.v_ShowParameterEntities._Value = value;
        }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_ShowParameterEntities { get; }
        public bool? ShowAllReferences {
            get => this.v_ShowAllReferences._Value;
            set => this.v_ShowAllReferences._Value = value;
        }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_ShowAllReferences { get; }
        public bool? ShowSelfReferences {
            get => this.v_ShowSelfReferences._Value;
            set => this.v_ShowSelfReferences._Value = value;
        }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_ShowSelfReferences { get; }
        public bool? ShowNetworkOfTheSelectedEntityOnly {
            get => this.v_ShowNetworkOfTheSelectedEntityOnly._Value;
            set => this.v_ShowNetworkOfTheSelectedEntityOnly._Value = value;
        }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_ShowNetworkOfTheSelectedEntityOnly { get; }

        public override void OnAmended() {
            base.OnAmended();
        }

        /// <summary>
        /// Reports true as soon as the base fields or any one option holder reports a change. The
        /// checks short-circuit in order, so later holders are not asked once one answers true.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) {
                return true;
            }
            if (this.v_ShowAdministrationEntities.IsAmended()) {
                return true;
            }
            if (this.v_ShowParameterEntities.IsAmended()) {
                return true;
            }
            if (this.v_ShowAllReferences.IsAmended()) {
                return true;
            }
            if (this.v_ShowSelfReferences.IsAmended()) {
                return true;
            }
            if (this.v_ShowNetworkOfTheSelectedEntityOnly.IsAmended()) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the base values first and then each of the five option holders through Reinit.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            this.v_ShowAdministrationEntities.Reinit();
            this.v_ShowParameterEntities.Reinit();
            this.v_ShowAllReferences.Reinit();
            this.v_ShowSelfReferences.Reinit();
            this.v_ShowNetworkOfTheSelectedEntityOnly.Reinit();
        }

        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
        }

        /// <summary>
        /// Applies a row of column values loaded from storage. Only keys present in the dictionary
        /// are assigned; an option whose key is missing keeps its current value. AssignValueQuietly
        /// receives the column name as well, and a null dictionary throws on the first ContainsKey.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey(key: "ShowAdministrationEntities")) {
                v_ShowAdministrationEntities.AssignValueQuietly(value["ShowAdministrationEntities"], "ShowAdministrationEntities");
            }
            if (value.ContainsKey(key: "ShowParameterEntities")) {
                v_ShowParameterEntities.AssignValueQuietly(value["ShowParameterEntities"], "ShowParameterEntities");
            }
            if (value.ContainsKey(key: "ShowAllReferences")) {
                v_ShowAllReferences.AssignValueQuietly(value["ShowAllReferences"], "ShowAllReferences");
            }
            if (value.ContainsKey(key: "ShowSelfReferences")) {
                v_ShowSelfReferences.AssignValueQuietly(value["ShowSelfReferences"], "ShowSelfReferences");
            }
            if (value.ContainsKey(key: "ShowNetworkOfTheSelectedEntityOnly")) {
                v_ShowNetworkOfTheSelectedEntityOnly.AssignValueQuietly(value["ShowNetworkOfTheSelectedEntityOnly"], "ShowNetworkOfTheSelectedEntityOnly");
            }
        }

        /// <summary>
        /// Adds one assignment per option column after the base columns. These names must match
        /// those used in AddUpdateCommandParameters and in ColumnNames, or the update would refer
        /// to a column that has no parameter.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, columnName: "ShowAdministrationEntities");
            AddUpdateAssignment(assignments, columnName: "ShowParameterEntities");
            AddUpdateAssignment(assignments, columnName: "ShowAllReferences");
            AddUpdateAssignment(assignments, columnName: "ShowSelfReferences");
            AddUpdateAssignment(assignments, columnName: "ShowNetworkOfTheSelectedEntityOnly");
        }

        /// <summary>
        /// Supplies the current option values, null included, as parameters under the same column
        /// names as the assignments above.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters: parameters);
            AddDbParameter(parameters, columnName: "ShowAdministrationEntities", value: this.ShowAdministrationEntities);
            AddDbParameter(parameters, columnName: "ShowParameterEntities", value: this.ShowParameterEntities);
            AddDbParameter(parameters, columnName: "ShowAllReferences", value: this.ShowAllReferences);
            AddDbParameter(parameters, columnName: "ShowSelfReferences", value: this.ShowSelfReferences);
            AddDbParameter(parameters, columnName: "ShowNetworkOfTheSelectedEntityOnly", value: this.ShowNetworkOfTheSelectedEntityOnly);
        }

        // Initializes properties with available XML child columns.
        public override void UpdateFromXml(XmlNode node) {
            // The base class reads its own elements first; the loop below then sets this object's
            // fields from child elements whose names match, inside quiet mode.
            base.UpdateFromXml(node: node);
            this.StartQuietMode();
            try {
                foreach (XmlNode childNode in node.ChildNodes) {
                    // Only the inner text is used for the values; a child whose name matches no
                    // case is skipped.
                    string innerText = childNode.InnerText;
                    string valueAsString = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        // A Loid element replaces the loid with the parsed GUID, or with null when
                        // the text is empty, and writes the object to the database at once. new
                        // Guid throws FormatException on text that is not a GUID.
                        case "Loid":
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.Loid = new Guid(innerText);
                                UpdateObjectInDatabase();
                            }
                            else {
                                this.Loid = default(Guid?);
                                UpdateObjectInDatabase();
                            }

                            break;
                        case "ShowAdministrationEntities":
                            // bool.Parse accepts only "true" or "false", ignoring case and
                            // surrounding white space, and throws FormatException on anything
                            // else. Empty text sets the option to null instead of false.
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.ShowAdministrationEntities = bool.Parse(innerText);
                            }
                            else {
                                this.ShowAdministrationEntities = default(bool?);
                            }

                            break;
                        case "ShowParameterEntities":
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.ShowParameterEntities = bool.Parse(innerText);
                            }
                            else {
                                this.ShowParameterEntities = default(bool?);
                            }

                            break;
                        case "ShowAllReferences":
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.ShowAllReferences = bool.Parse(innerText);
                            }
                            else {
                                this.ShowAllReferences = default(bool?);
                            }

                            break;
                        case "ShowSelfReferences":
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.ShowSelfReferences = bool.Parse(innerText);
                            }
                            else {
                                this.ShowSelfReferences = default(bool?);
                            }

                            break;
                        case "ShowNetworkOfTheSelectedEntityOnly":
                            if (!string.IsNullOrEmpty(innerText)) {
                                this.ShowNetworkOfTheSelectedEntityOnly = bool.Parse(innerText);
                            }
                            else {
                                this.ShowNetworkOfTheSelectedEntityOnly = default(bool?);
                            }

                            break;
                    }
                }

                // Runs after all children are applied and still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally {
                // Quiet mode ends even when parsing throws partway through, leaving the options
                // read so far already assigned.
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the base elements and then one element per option. The element names equal the
        /// case labels in UpdateFromXml, so XML written here can be read back there.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer: writer);
            writer.WriteElement("ShowAdministrationEntities", value: this.ShowAdministrationEntities);
            writer.WriteElement("ShowParameterEntities", value: this.ShowParameterEntities);
            writer.WriteElement("ShowAllReferences", value: this.ShowAllReferences);
            writer.WriteElement("ShowSelfReferences", value: this.ShowSelfReferences);
            writer.WriteElement("ShowNetworkOfTheSelectedEntityOnly", value: this.ShowNetworkOfTheSelectedEntityOnly);
        }

        /// <summary>
        /// Copies the object to a new lightweight data object, taking only attributes from an inheritance stream into account as passed in the loid.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram ToLightWeightDataObjectForFormView(Guid formViewLoid) {
            // Loads the form view from the model database. When it is not found, or the attribute
            // list is missing or empty, the result carries only Id, Loid, CreatedOn, UpdatedOn and
            // SortKey.
            de.ixvivia.Charis.Objects.Objects.FormView formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram dataObject = new de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            if (formView == null) {
                return dataObject;
            }
            // Reads the attribute list of the entity loaded by this fixed loid. The
            // null-conditional access turns a missing entity into a null list, which the next
            // check handles.
            IList<de.ixvivia.Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid(new Guid("3d0a8ad7-957b-4bd0-a00d-c0732696efc6"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) {
                return dataObject;
            }
            // Each option is copied only if the form view needs data for the attribute with the
            // matching fixed loid. When no attribute has that loid, FirstOrDefault yields null and
            // that null is passed to NeedsDataFor. Options not copied stay at the data object's
            // default.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b55f7011-ac5f-4282-b945-144245fc69d5")))) {
                dataObject.ShowAdministrationEntities = this.ShowAdministrationEntities;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f7a7087c-5e0e-4c3c-89ac-a95398edbe27")))) {
                dataObject.ShowParameterEntities = this.ShowParameterEntities;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f46d9caa-ab94-498b-872c-e1fda7eb717a")))) {
                dataObject.ShowAllReferences = this.ShowAllReferences;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2ff2b002-c3ab-4bf7-82f9-77c1b474512b")))) {
                dataObject.ShowSelfReferences = this.ShowSelfReferences;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b1a69a2d-c500-496d-93a5-832f8f3768ec")))) {
                dataObject.ShowNetworkOfTheSelectedEntityOnly = this.ShowNetworkOfTheSelectedEntityOnly;
            }
            return dataObject;
        }

        /// <summary>
        /// Copies the object to a new lightweight data object, taking only attributes from an inheritance stream into account as passed in the loid.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
            // Same selection as the form view method, with a table view loaded from the model
            // database deciding which options are copied.
            de.ixvivia.Charis.Objects.Objects.TableView tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram dataObject = new de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            if (tableView == null) {
                return dataObject;
            }
            // Same fixed entity loid as in the form view method, so both methods check one
            // attribute list.
            IList<de.ixvivia.Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid(new Guid("3d0a8ad7-957b-4bd0-a00d-c0732696efc6"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) {
                return dataObject;
            }
            // Each option is copied only when the table view needs data for its matching
            // attribute; the loid to option pairing is the same as in the form view method.
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b55f7011-ac5f-4282-b945-144245fc69d5")))) {
                dataObject.ShowAdministrationEntities = this.ShowAdministrationEntities;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f7a7087c-5e0e-4c3c-89ac-a95398edbe27")))) {
                dataObject.ShowParameterEntities = this.ShowParameterEntities;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f46d9caa-ab94-498b-872c-e1fda7eb717a")))) {
                dataObject.ShowAllReferences = this.ShowAllReferences;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2ff2b002-c3ab-4bf7-82f9-77c1b474512b")))) {
                dataObject.ShowSelfReferences = this.ShowSelfReferences;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b1a69a2d-c500-496d-93a5-832f8f3768ec")))) {
                dataObject.ShowNetworkOfTheSelectedEntityOnly = this.ShowNetworkOfTheSelectedEntityOnly;
            }
            return dataObject;
        }

        /// <summary>
        /// Copies the object to a new lightweight data object with just a couple of values set that are required but primarily used by inheriting classes.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram ToLightWeightDataObject() {
            // Carries only the five base fields; all five options are left at the data object's
            // defaults.
            return new de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram() {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
        }

        /// <summary>
        /// Copies the object to a new data object with all properties set.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram ToDataObject() {
            // Copies the five base fields and all five options, with no view deciding which ones.
            return new de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                ShowAdministrationEntities = this.ShowAdministrationEntities,
                ShowParameterEntities = this.ShowParameterEntities,
                ShowAllReferences = this.ShowAllReferences,
                ShowSelfReferences = this.ShowSelfReferences,
                ShowNetworkOfTheSelectedEntityOnly = this.ShowNetworkOfTheSelectedEntityOnly
            };
        }

        /// <summary>
        /// Updates the object in the database with the values from the passed in data object and then refreshes the data object.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram from) {
            // All assignments happen in batch mode, which the finally block stops even when an
            // assignment throws.
            StartBatchMode();
            try {
                // Loid, CreatedOn and UpdatedOn keep their current values when the incoming ones
                // are null. Id and SortKey are not taken from the data object.
                this.Loid = from.Loid ?? this.Loid;
                this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
                // The options are overwritten as given, so a null in the data object clears the
                // option here. A null argument throws on the first member access.
                this.ShowAdministrationEntities = from.ShowAdministrationEntities;
                this.ShowParameterEntities = from.ShowParameterEntities;
                this.ShowAllReferences = from.ShowAllReferences;
                this.ShowSelfReferences = from.ShowSelfReferences;
                this.ShowNetworkOfTheSelectedEntityOnly = from.ShowNetworkOfTheSelectedEntityOnly;
            }
            finally {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Creates a lightweight data object from the passed in JSON.
        /// </summary>
        public static de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram Deserialize(string json) {
            // Returns null for null or empty input without trying to parse it.
            if (string.IsNullOrEmpty(value: json)) {
                return null;
            }
            try {
                using JsonDocument document = JsonDocument.Parse(json);
                JsonElement rootElement = document.RootElement;
                return new de.ixvivia.Charis.Objects.DataObjects.ParameterForEntityDiagram {
                    Loid = rootElement.GetGuidValue(name: "Loid"),
                    CreatedOn = rootElement.GetInstantValue(name: "CreatedOn"),
                    UpdatedOn = rootElement.GetInstantValue(name: "UpdatedOn"),
                    SortKey = rootElement.GetIntegerValue(name: "SortKey"),
                    ShowAdministrationEntities = rootElement.GetBooleanValue(name: "ShowAdministrationEntities"),
                    ShowParameterEntities = rootElement.GetBooleanValue(name: "ShowParameterEntities"),
                    ShowAllReferences = rootElement.GetBooleanValue(name: "ShowAllReferences"),
                    ShowSelfReferences = rootElement.GetBooleanValue(name: "ShowSelfReferences"),
                    ShowNetworkOfTheSelectedEntityOnly = rootElement.GetBooleanValue(name: "ShowNetworkOfTheSelectedEntityOnly"),
                };
            }
            catch (Exception e) {
                // A parse or read failure is logged together with the method name and the full
                // JSON text, and the caller receives null, the same result as for empty input.
                Tracing.Log.Error(e, message: $"{MethodBase.GetCurrentMethod().Fullname()}, json: {json}");
                return null;
            }
        }

        /// <summary>
        /// Entity name as it should appear in a user interface, e.g. user management.
        /// </summary>
        public override string EntityName => "parameter for entity diagram";

        /// <summary>
        /// Entity technical name as it appears in the database, and e.g. the object class name.
        /// </summary>
        public override string EntityTechnicalName => "ParameterForEntityDiagram";

        /// <summary>
        /// Marks this entity as ordinary data rather than model data.
        /// </summary>
        public override bool IsModelData => false;

        public static readonly string TableName = "ParameterForEntityDiagram";

        /// <summary>
        /// Column list used by GetColumnNamesAsString. The order is the base columns followed by
        /// the five options; AllColumnNames holds the same list.
        /// </summary>
        public new static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ShowAdministrationEntities", "ShowParameterEntities", "ShowAllReferences", "ShowSelfReferences", "ShowNetworkOfTheSelectedEntityOnly" };

        public new static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ShowAdministrationEntities", "ShowParameterEntities", "ShowAllReferences", "ShowSelfReferences", "ShowNetworkOfTheSelectedEntityOnly" };

        /// <summary>
        /// No composition properties, matching the empty compositions in DeleteCompositions and
        /// WriteSingleValueCompositions.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Qualifies each column with the prefix and brackets. For example, prefix "x" turns "Id"
        /// and "Loid" into "x.[Id]" and "x.[Loid]", and ToCommaSeparatedString joins all ten.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) {
            return StringListExtension.ToCommaSeparatedString(ColumnNames.Select(name => prefix + ".[" + name + "]"));
        }

        /// <summary>
        /// Returns a new Object with a new id for an irrelevant database.
        /// </summary>
        public static ParameterForEntityDiagram NewObject() {
            // Creates the object through the generic factory of the base class.
            return Object.NewObject<ParameterForEntityDiagram>();
        }

        /// <summary>
        /// Returns a dictionary of keys and ids passed in after adding stuff queried for with inverse attribute name and referenced object.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            // Any target that is not an Object gives a null id. Without an attribute name all
            // objects are loaded, otherwise those whose column equals that id.
            int? id = (inverseAttributeTarget as Object)?.Id;
            // Objects without an Id are dropped, so the fallback 0 is never used. Keys combine the
            // object's text with its technical id text; ToDictionary throws if two objects produce
            // the same key.
            return (
                    string.IsNullOrEmpty(inverseAttributeName) ?
                    AllObjects() :
                    ObjectsByValue(inverseAttributeName, id)
                )
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        /// <summary>
        /// Loads all objects.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> AllObjects(DatabaseSettings settings = null) {
            // Loads every row of this type, using the given database settings or the default when
            // null.
            return Object.AllObjects<ParameterForEntityDiagram>(settings);
        }

        /// <summary>
        /// Loads all objects joined with selected tables, conditioned by selected parameter and aligned with chronology.
        /// </summary>
        public static IList<ParameterForEntityDiagram> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            // Returns at most ten rows, oldest UpdatedOn first with Id breaking ties.
            // additionalJoins and additionalConditions are inserted into the SQL text as given;
            // since the conditions follow "1=1", each must begin with a connector such as "and".
            return ObjectsUsingSql<ParameterForEntityDiagram>(
                $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        /// <summary>
        /// Loads an object by its database id.
        /// </summary>
        public new static ParameterForEntityDiagram ObjectById(int? id, DatabaseSettings settings = null) {
            // Forwards to the generic lookup by database id; settings may be null.
            return Object.ObjectById<ParameterForEntityDiagram>(id, settings);
        }

        /// <summary>
        /// Loads an object by its loid.
        /// </summary>
        public new static ParameterForEntityDiagram ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            // Forwards to the generic lookup by loid; settings may be null.
            return Object.ObjectByLoid<ParameterForEntityDiagram>(loid, settings);
        }

        /// <summary>
        /// Loads an object referring to the database from app.config.
        /// </summary>
        public new static ParameterForEntityDiagram OwnObject() {
            // Forwards to the generic loader for the object tied to the configured database.
            return Object.OwnObject<ParameterForEntityDiagram>();
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, bool? value) {
            // The overloads differ only in the value type, and each forwards column and value to
            // the matching generic Object method with this type.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, Guid? value) {
            // Overload for GUID columns; forwards like the boolean overload above.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, DateTime? value) {
            // Overload for date and time columns; forwards like the others.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, int? value) {
            // This overload is the one KeyIdMap reaches, since it passes an int? id.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, decimal? value) {
            // Overload for decimal columns; forwards like the others.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects which match with a value in a column.
        /// </summary>
        public new static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, string value) {
            // Overload for text columns; forwards like the others.
            return Object.ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
        }

        /// <summary>
        /// Loads all objects using an sql statement that starts with 'select {SpecificBase.GetColumnNamesAsString("x")}'.
        /// </summary>
        public static new IList<ParameterForEntityDiagram> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            // The rows are read as this type, so the SQL must select this type's columns, for
            // example through GetColumnNamesAsString.
            return Object.ObjectsUsingSql<ParameterForEntityDiagram>(sql, settings);
        }

        /// <summary>
        /// Returns an select expression based on a condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // Any value that is not a string reaches the like condition as null, because of the as
            // cast.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Returns an select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(string columnName, object value) {
            // Builds an equality condition on the named column with the value as given.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Returns an select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition) {
            // Passes an explicit null order column, cast to pick the single-column overload,
            // together with false.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, (OrderByColumn)null, false);
        }

        /// <summary>
        /// Returns an ordered select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            // Forwards the condition and a single order column with this type.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns);
        }

        /// <summary>
        /// Returns an ordered select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // Wraps a single order column in a one-element array, or passes null when none is
            // given, before forwarding with the name.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <summary>
        /// Returns an ordered select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            // Forwards the condition and a list of order columns with this type.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns);
        }

        /// <summary>
        /// Returns an ordered select expression based on a condition.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            // Forwards with the table name to use inside the SQL text.
            return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns, tableNameInSql);
        }


    }
    #pragma warning restore 1591, 168, 219, 414, 649
}
