/*
 * Maps a record that references one UserEntryPoint and one Privilege onto the
 * "UserEntryPointPrivilege" table, and converts it to and from XML, JSON and lightweight data
 * objects. UserEntryPoint and Privilege are stored by Id, and PrivilegeRef is stored by Loid;
 * Privilege is marked obsolete in favour of PrivilegeRef. Each reference lives in a value object
 * built in the constructor, and every persistence hook (amendment check, reinit, reading persisted
 * values, update assignments and parameters) walks the same three under the same names. XML import
 * and copying run in quiet mode to suppress assign triggers, and data-object updates run in batch
 * mode. Static members delegate to generic lookups in the base class; the SQL-based AllObjects
 * returns at most ten rows ordered by UpdatedOn then Id, after the point given by knownUpTo and
 * knownUpToId.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using System.Linq;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
 

namespace de.ixvivia.Charis.Objects.Objects {

    public abstract class UserEntryPointPrivilegeBase : Object {  
        /// <summary>
        /// Resolves to the static TableName below, which hides the base member with "new", so
        /// instance-level persistence uses the same table name as the static queries.
        /// </summary>
        public override string DbTableName => TableName;
        /// <summary>
        /// Constant result; it does not depend on instance state or on CompositionPropertyNames.
        /// </summary>
        public int GetCompositionObjectsCount() {
            return 1;
        }

        /// <summary>
        /// The progress observer is optional and is told about the source before any copying, using
        /// its ToString text, or null when source is null.
        /// </summary>
        public virtual void DeepCopyFrom(UserEntryPointPrivilege source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base copy runs before quiet mode starts. Only the PrivilegeRef assignment below
            // is wrapped in quiet mode.
            base.DeepCopyFrom(source);
            StartQuietMode();   // suppress assign triggers

            try {
                // With a null source, PrivilegeRef is set to null rather than left unchanged. The
                // finally block ends quiet mode even if the assignment throws.
                PrivilegeRef = source?.PrivilegeRef;
            } finally {
                StopQuietMode();
            }
        }

        /**
        * Performs a deep loading of an UserEntryPointPrivilege. Afterwards all its values are available in their loaded state,
        * and the object is _not_ in amended state: IsAmended() returns false.
        */
        public override void DeepLoad() {
            // The start time is captured before base.DeepLoad so that the logged duration covers
            // both the base load and this class's properties.
            var start = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();   // suppress assign triggers

            try {

                // Each comparison exists only to read the property once while quiet mode is on;
                // the branches themselves do nothing.
                if (Id == null) { doNothing(); }
                if (Loid == null) { doNothing(); }
                if (CreatedOn == null) { doNothing(); }
                if (UpdatedOn == null) { doNothing(); }
                if (SortKey == null) { doNothing(); }
                if (this.UserEntryPoint == null) { doNothing(); }
                if (PrivilegeRef == null) { doNothing(); }
            } finally {
                StopQuietMode();
                // Logging sits in finally, so a duration is recorded even when loading throws.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        #region Attributes
            /// <summary>
            /// The owner and name given to each value object must match the strings used in
            /// UpdateObjectFromPersistentValues, AddUpdateAssignments and
            /// AddUpdateCommandParameters. A mismatch would read or write the wrong column.
            /// </summary>
            protected UserEntryPointPrivilegeBase() {
                this.v_UserEntryPoint = new ReferenceByIdValue<UserEntryPoint>(this, "UserEntryPoint", false, false);
                this.v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege", false, false);
                this.v_PrivilegeRef = new ReferenceByLoidValue<Privilege>(this, "PrivilegeRef", false, false);
            }

            //UserEntryPoint (type: ReferenceById)
            public UserEntryPoint UserEntryPoint {
                get { 
                    return this.v_UserEntryPoint._Value;
                }
                set {
                    // Assigning a value that Object.Equals reports equal to the current one skips
                    // the write to the value object entirely, so re-setting the same reference is
                    // a no-op.
                    if (!Object.Equals(this.v_UserEntryPoint._Value, value)) {
                        this.v_UserEntryPoint._Value = value;
                    }
                }
            }
            /// <summary>
            /// The getter-only value object is exposed so that persistence code can read its Id and
            /// amendment state directly.
            /// </summary>
            public ReferenceByIdValue<UserEntryPoint> v_UserEntryPoint { get; }

            //Privilege (type: ReferenceById)
            /// <summary>
            ///    This attribute is obsolete
            ///    *Why:* please use PrivilegeRef instead
            /// </summary>
            [Obsolete("please use PrivilegeRef instead", false)]
            public Privilege Privilege {
                get { 
                    return this.v_Privilege._Value;
                }
                set {
                    if (!Object.Equals(this.v_Privilege._Value, value)) {
                        this.v_Privilege._Value = value;
                    }
                }
            }
            /// <summary>
            /// Still read by IsAmended, ReinitValues, the XML and data-object conversions, and
            /// written to the "Privilege" column.
            /// </summary>
            public ReferenceByIdValue<Privilege> v_Privilege { get; }
            
            public Privilege PrivilegeRef {
                get { 
                    return this.v_PrivilegeRef._Value;
                }
                set {
                    if (!Object.Equals(this.v_PrivilegeRef._Value, value)) {
                        this.v_PrivilegeRef._Value = value;
                    }
                }
            }
            /// <summary>
            /// Unlike the other two references, this one is persisted through its Loid (see
            /// AddUpdateCommandParameters).
            /// </summary>
            public ReferenceByLoidValue<Privilege> v_PrivilegeRef { get; }
        #endregion Attributes

        #region Methods

            /// <summary>
            /// Propagates the amendment to the referenced UserEntryPoint when one is set; with no
            /// reference, only the base handling runs.
            /// </summary>
            public override void OnAmended() {
                base.OnAmended();
                this.UserEntryPoint?.OnAmended();
            }

            /// <summary>
            /// Short-circuits: the base state is checked first, then the three references in
            /// declaration order, and the first amended one ends the check.
            /// </summary>
            public override bool IsAmended() {
                if (base.IsAmended()) return true; 

                if (v_UserEntryPoint.IsAmended()) return true; 
                if (v_Privilege.IsAmended()) return true; 
                if (v_PrivilegeRef.IsAmended()) return true; 
                return false;
            }

            /// <summary>
            /// Base values are reinitialised first, then each reference value object, so all of
            /// them return to their initial state together.
            /// </summary>
            public override void ReinitValues() {
                base.ReinitValues();
                v_UserEntryPoint.Reinit();
                v_Privilege.Reinit();
                v_PrivilegeRef.Reinit();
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

            /// <summary>
            /// After the base refresh, the referenced UserEntryPoint is refreshed too; with no
            /// reference set, nothing extra happens.
            /// </summary>
            protected override void RefreshDynamicValues() {
                base.RefreshDynamicValues();
                this.UserEntryPoint?.Refresh();
            }

            /// <summary>
            /// Only keys present in the dictionary are applied; a missing key leaves that reference
            /// unchanged. Assignment is quiet, so loading persisted values does not fire assign
            /// triggers.
            /// </summary>
            protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
                base.UpdateObjectFromPersistentValues(value);
                if (value.ContainsKey("UserEntryPoint")) {
                    v_UserEntryPoint.AssignValueQuietly(value["UserEntryPoint"], "UserEntryPoint");
                }
                if (value.ContainsKey("Privilege")) {
                    v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
                }
                if (value.ContainsKey("PrivilegeRef")) {
                    v_PrivilegeRef.AssignValueQuietly(value["PrivilegeRef"], "PrivilegeRef");
                }
            }

            /// <summary>
            /// The three names appended here must line up one to one with the parameters added in
            /// AddUpdateCommandParameters.
            /// </summary>
            protected override void AddUpdateAssignments(List<String> assignments) {
                base.AddUpdateAssignments(assignments);
                AddUpdateAssignment(assignments, "UserEntryPoint");
                AddUpdateAssignment(assignments, "Privilege");
                AddUpdateAssignment(assignments, "PrivilegeRef");
            }

            protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
                base.AddUpdateCommandParameters(parameters);
                // UserEntryPoint and Privilege are written as their Id, while PrivilegeRef is
                // written as its Loid, matching the ReferenceById and ReferenceByLoid value types.
                AddDbParameter(parameters, "UserEntryPoint", v_UserEntryPoint.Id);
                AddDbParameter(parameters, "Privilege", v_Privilege.Id);
                AddDbParameter(parameters, "PrivilegeRef", v_PrivilegeRef.Loid);
            }

            public override void UpdateFromXml(XmlNode node) {
                base.UpdateFromXml(node);
                // Quiet mode covers the whole loop and ExecuteSubsequentTasks; finally ends it
                // even when parsing throws.
                StartQuietMode();
                try {
                    foreach (XmlNode child in node.ChildNodes) {
                        var stringValue = child.InnerText;
                        string loid;
                        switch (child.Name) {
                            case "Loid":
                                // An empty Loid element sets Loid to null. UpdateObjectInDatabase
                                // runs at once, before any child elements that come later, so
                                // element order in the XML decides which values that write sees.
                                Loid = !String.IsNullOrEmpty(stringValue) ? new Guid(stringValue) : null;
                                UpdateObjectInDatabase();
                                break;

                            case "UserEntryPoint":
                                // The reference is looked up by its Loid attribute first, then by
                                // Name using the element text. A missing or empty Loid attribute
                                // clears the reference even when text is present, and a malformed
                                // Loid makes Guid.Parse throw.
                                loid = child.Attributes?["Loid"]?.Value;
                                if (!String.IsNullOrEmpty(loid)) {
                                    this.UserEntryPoint = ObjectByValue<UserEntryPoint>("Loid", Guid.Parse(loid)) ?? ObjectByValue<UserEntryPoint>("Name", stringValue);
                                } else {
                                    this.UserEntryPoint = null;
                                }
                                break;

                            case "Privilege":
                                loid = child.Attributes?["Loid"]?.Value;
                                if (!String.IsNullOrEmpty(loid)) {
                                    this.Privilege = ObjectByValue<Privilege>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Privilege>("Name", stringValue);
                                } else {
                                    this.Privilege = null;
                                }
                                break;

                            case "PrivilegeRef":
                                loid = child.Attributes?["Loid"]?.Value;
                                if (!String.IsNullOrEmpty(loid)) {
                                    this.PrivilegeRef = ObjectByValue<Privilege>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Privilege>("Name", stringValue);
                                } else {
                                    this.PrivilegeRef = null;
                                }
                                break;
                            // Element names not listed here, including Name, fall through with no
                            // effect.
                            case "Name": /* ignore */ break;
                        }
                    }
                    // Runs once after all children have been applied, still inside quiet mode.
                    ExecuteSubsequentTasks();
                } finally {
                    StopQuietMode();
                }

            }

            public override void WriteXml(XmlWriter writer) {
                base.WriteXml(writer);
                // Written after the base elements, in the same order as the XML import cases, so
                // WriteXml output can be read back by UpdateFromXml.
                writer.WriteElement("UserEntryPoint", this.UserEntryPoint);
                writer.WriteElement("Privilege", this.Privilege);
                writer.WriteElement("PrivilegeRef", this.PrivilegeRef);
            }

            /// <summary>
            /// Id, Loid, CreatedOn, UpdatedOn and SortKey are always copied. Each reference is
            /// added as a Loid only when the form view needs data for the attribute with the
            /// matching fixed loid.
            /// </summary>
            public DataObjects.UserEntryPointPrivilege ToLightWeightDataObjectForFormView(Guid formViewLoid) {
                var view = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
                var target = new DataObjects.UserEntryPointPrivilege{Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, };
                // An unknown view loid yields only the base fields, with no references.
                if (view == null) {
                    return target;
                }
                // The attribute list comes from the entity record with this fixed loid in the
                // model database; if that record is missing or has no attributes, the base-only
                // object is returned.
                var attributes = EntityBase.ObjectByLoid(new Guid("f9ebcbcc-5c6b-49b8-9a68-1d90aaa8e965"), DatabaseSettings.ModelDatabase)?.Attributes;
                if (attributes == null || !attributes.Any()) {
                    return target;
                }
                // The first fixed loid gates UserEntryPoint, the second gates Privilege and the
                // third gates PrivilegeRef. The same mapping is repeated in the table-view
                // variant.
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3f4d9a2c-f3e7-4091-9b83-ae8402b562a5"))))) {
                    target.UserEntryPoint = this.UserEntryPoint?.Loid;
                }
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3cc97cad-d07f-46b0-8832-7ae8a7b879f9"))))) {
                    target.Privilege = this.Privilege?.Loid;
                }
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("f94cd21c-fb99-48cc-b1f2-de2e5cf80e1a"))))) {
                    target.PrivilegeRef = PrivilegeRef?.Loid;
                }
                return target;
            }

            /// <summary>
            /// Same steps as the form-view variant, but the view is looked up through
            /// TableViewBase.
            /// </summary>
            public DataObjects.UserEntryPointPrivilege ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
                var view = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
                var target = new DataObjects.UserEntryPointPrivilege{Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, };
                if (view == null) {
                    return target;
                }
                var attributes = EntityBase.ObjectByLoid(new Guid("f9ebcbcc-5c6b-49b8-9a68-1d90aaa8e965"), DatabaseSettings.ModelDatabase)?.Attributes;
                if (attributes == null || !attributes.Any()) {
                    return target;
                }
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3f4d9a2c-f3e7-4091-9b83-ae8402b562a5"))))) {
                    target.UserEntryPoint = this.UserEntryPoint?.Loid;
                }
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("3cc97cad-d07f-46b0-8832-7ae8a7b879f9"))))) {
                    target.Privilege = this.Privilege?.Loid;
                }
                if (view.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("f94cd21c-fb99-48cc-b1f2-de2e5cf80e1a"))))) {
                    target.PrivilegeRef = PrivilegeRef?.Loid;
                }
                return target;
            }

            /// <summary>
            /// Carries only the base fields; all three references stay unset.
            /// </summary>
            public DataObjects.UserEntryPointPrivilege ToLightWeightDataObject() {
                return new DataObjects.UserEntryPointPrivilege{Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, };
            }

            /// <summary>
            /// Every reference is converted to its Loid, and a null reference becomes a null Loid.
            /// </summary>
            public DataObjects.UserEntryPointPrivilege ToDataObject() {
                return new DataObjects.UserEntryPointPrivilege{Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
                    , UserEntryPoint = this.UserEntryPoint?.Loid
                    , Privilege = this.Privilege?.Loid
                    , PrivilegeRef = PrivilegeRef?.Loid
                };
            }

            /// <summary>
            /// Batch mode wraps all assignments and ends in finally, even if a lookup throws.
            /// </summary>
            public void UpdateFromDataObject(DataObjects.UserEntryPointPrivilege from) {
                StartBatchMode();
                try {
                    // Loid, CreatedOn and UpdatedOn keep their current values when the source
                    // field is null. Id and SortKey are never taken from the source.
                    Loid = from.Loid ?? Loid;
                    CreatedOn = from.CreatedOn ?? CreatedOn;
                    UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                    // The references are always reassigned to whatever ObjectByLoid returns; they
                    // are not kept when the source Loid is null.
                    this.UserEntryPoint = ObjectByLoid<UserEntryPoint>(from.UserEntryPoint);
                    this.Privilege = ObjectByLoid<Privilege>(from.Privilege);
                    this.PrivilegeRef = ObjectByLoid<Privilege>(from.PrivilegeRef);
                } finally {
                    StopBatchMode();
                }
            }

            public static DataObjects.UserEntryPointPrivilege Deserialize(string json) {
                // Null or empty input returns null without parsing.
                if (String.IsNullOrEmpty(json)) return null;
                try {
                    // The JSON keys for references carry a "Loid" suffix. For example,
                    // "PrivilegeRefLoid" fills PrivilegeRef, while the base fields use their plain
                    // names.
                    using var document = JsonDocument.Parse(json);
                    var element = document.RootElement;
                    return new DataObjects.UserEntryPointPrivilege {
                        Loid = element.GetGuidValue("Loid"),
                        CreatedOn = element.GetInstantValue("CreatedOn"),
                        UpdatedOn = element.GetInstantValue("UpdatedOn"),
                        SortKey = element.GetIntegerValue("SortKey"),
                        UserEntryPoint = element.GetGuidValue("UserEntryPointLoid"),
                        Privilege = element.GetGuidValue("PrivilegeLoid"),
                        PrivilegeRef = element.GetGuidValue("PrivilegeRefLoid"),
                    };
                } catch (Exception ex){
                    // Any parse or read failure is logged with the full JSON text and turns into a
                    // null result, so callers cannot tell it apart from empty input.
                    Tracing.Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                    return null;
                }
            }

            /// <summary>
            /// This is a readable label, while EntityTechnicalName below matches the type and table
            /// name.
            /// </summary>
            public override string EntityName => "user entry point-privilege";
            public override string EntityTechnicalName => "UserEntryPointPrivilege";

            public override bool IsModelData => false;
        #endregion Methods

        #region Static Interface
            /// <summary>
            /// "new" hides the base TableName, so static code in this class resolves to this table.
            /// </summary>
            public static new readonly string TableName = "UserEntryPointPrivilege";

            /// <summary>
            /// Both arrays list the same eight columns in the same order, and
            /// GetColumnNamesAsString builds select lists from this one.
            /// </summary>
            public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserEntryPoint", "Privilege", "PrivilegeRef" };
            public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserEntryPoint", "Privilege", "PrivilegeRef" };
            /// <summary>
            /// Empty, matching the empty DeleteCompositions and WriteSingleValueCompositions
            /// overrides.
            /// </summary>
            public static readonly string[] CompositionPropertyNames = {  };
            public static readonly string IdentifyingAttributeName = "";

            /// <summary>
            /// Each column is bracketed and prefixed. For example, prefix "x" yields "x.[Id]",
            /// "x.[Loid]" and so on, joined by ToCommaSeparatedString.
            /// </summary>
            public static new string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

            /// <summary>
            /// Delegates to the generic factory with this class's concrete subtype.
            /// </summary>
            public static new UserEntryPointPrivilege NewObject() => NewObject<UserEntryPointPrivilege>();
            public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
                // A target that is not an Object gives a null targetId, so the filter compares the
                // column against null.
                var targetId = (inverseAttributeTarget as Object)?.Id;
                // Without an attribute name, all objects are used; otherwise only those whose
                // column equals the target's Id. Objects without an Id are skipped. Keys combine
                // ToString with the technical Id text, and ToDictionary throws if two objects
                // produce the same key.
                return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
                        .Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default(int));
            }

            /**
            * Returns list of all UserEntryPointPrivileges.
            */
            public static new IList<UserEntryPointPrivilege> AllObjects(DatabaseSettings settings = null) => AllObjects<UserEntryPointPrivilege>(settings);

            /**
             * Returns list of UserEntryPointPrivileges explicitely stated.
             *
             * *Attention:* Clients are responsible to make sure "known" part is up to date!
             */
            public static IList<UserEntryPointPrivilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
                => ObjectsUsingSql<UserEntryPointPrivilege>(
                $"""
                select top 10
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
                    x.Id asc
                """);

            /**
            * Returns the UserEntryPointPrivilege with given id, or Null, if no such UserEntryPointPrivilege exists.
            */
            public static new UserEntryPointPrivilege ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<UserEntryPointPrivilege>(id, settings);

            /**
            * Returns the UserEntryPointPrivilege with given loid, or Null, if no such UserEntryPointPrivilege exists.
            */
            public static new UserEntryPointPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<UserEntryPointPrivilege>(loid, settings);

            /// <summary>
            /// Like the other static members, this only fixes the generic type argument of the base
            /// method.
            /// </summary>
            public static new UserEntryPointPrivilege OwnObject() => OwnObject<UserEntryPointPrivilege>();
            /// <summary>
            /// Each overload of ObjectsByValue differs only in the value type passed through to the
            /// generic query.
            /// </summary>
            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);

            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);

            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);

            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, int? value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);

            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);

            public static new IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, string value) => ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
            /// <summary>
            /// The SQL runs as given, and the optional settings choose the database.
            /// </summary>
            public static new IList<UserEntryPointPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<UserEntryPointPrivilege>(sql, settings);

            /// <summary>
            /// A value that is not a string reaches LikeCondition as null.
            /// </summary>
            public static new string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(UserEntryPointPrivilege), new LikeCondition(columnName, value as string), false);
            /// <summary>
            /// Builds an equality condition on a single column. All of these BuildSelectStatement
            /// overloads pass false as the final flag.
            /// </summary>
            public static new string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(UserEntryPointPrivilege), new EqualCondition(new EqualColumn(columnName), value), false);
            public static new string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, (OrderByColumn)null, false);
            public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, (string)null, false);
            /// <summary>
            /// A single order-by column is wrapped in a one-element array, and a null column stays
            /// null instead of becoming an array holding null.
            /// </summary>
            public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
            public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, null, false);
            /// <summary>
            /// tableNameInSql is passed through as the name argument that the other overloads leave
            /// null.
            /// </summary>
            public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, tableNameInSql, false);

        #endregion Static Interface
    }
}
