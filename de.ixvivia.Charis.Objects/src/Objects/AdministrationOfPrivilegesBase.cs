/*
 * Base persistence type for a privileges administration record: one stored Owner reference to a
 * User, a SelectedPrivilege reference, and a Privileges list that holds every Privilege in the
 * database. Values come in from database rows, XML, data objects or JSON, and go out as SQL update
 * assignments and parameters, XML, and data objects that can be trimmed to what a form or table
 * view needs. The privileges list is cached in a field and dropped by RefreshDynamicValues, so the
 * next read queries again. Only Owner is a column. SelectedPrivilege is missing from the column
 * and update lists, and ResetTransientValues clears it. The static members wrap the generic base
 * queries for this type.
 */
namespace de.ixvivia.Charis.Objects.Objects {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.Common;
    using System.Reflection;
    using System.Xml.Serialization;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.DataObjects;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Interfaces;
    using de.ixvivia.Charis.Objects.Names;
    using de.ixvivia.Charis.Tools;
    using static Attribute;
    using Object = de.ixvivia.Charis.Objects.Abstract.Object;

    public abstract class AdministrationOfPrivilegesBase : Object {

        /// <summary>
        /// Cache behind Privileges. Null means not loaded yet. RefreshDynamicValues sets it back to
        /// null to force a reload.
        /// </summary>
        protected IList<Privilege> privileges;

        public override string DbTableName {
            get => "AdministrationOfPrivileges";
        }

        /// <summary>
        /// Only the exact, case-sensitive name "Privileges" yields a new Privilege. Every other
        /// attribute name returns null.
        /// </summary>
        public override Object AddObjectFor(string attributeName) {
            if (attributeName == "Privileges") {
                return NewObject<Privilege>();
            }
            return null;
        }

        // usable for OpenObjectOperations

        public virtual string OpenPrivilege(IObjectAdministration admin, Privilege targetObject) {
            // The ObjectList is bound to this object's Privileges and SelectedPrivilege attribute
            // names, so the shown view works against this list and selection. Always returns null.
            admin.ShowObject(targetObject, Names.FormViews.Privilege.Privilege_, new ObjectList<Privilege>(admin, this, Names.Attributes.AdministrationOfPrivileges.Privileges, Names.Attributes.AdministrationOfPrivileges.SelectedPrivilege,  Names.FormViews.Privilege.Privilege_));
            return null;
        }

        // usable for CreateFunctions

        public virtual string CreatePrivilege(IObjectAdministration admin) {
            // The new Privilege becomes the selection before it is shown, so the selection
            // reference already points at it when the view opens. The view name here is the
            // literal "privilege", while OpenPrivilege uses the Names constant.
            var newObject = NewObject<Privilege>();
            this.SelectedPrivilege = newObject;
            admin.ShowObject(newObject, "privilege", new ObjectList<Privilege>(admin, this, Names.Attributes.AdministrationOfPrivileges.Privileges, Names.Attributes.AdministrationOfPrivileges.SelectedPrivilege,  Names.FormViews.Privilege.Privilege_));
            return null;
        }

        // usable for DeleteFunctions

        public virtual string DeletePrivilege(IObjectAdministration admin, Privilege targetObject) {
            // A null target skips the delete, but the same message is returned either way.
            targetObject?.DeleteInDatabase();
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        // usable for ItemOperations

        public virtual string MoveUpPrivilege(IObjectAdministration admin, Privilege targetObject) {
            // Does nothing when Privileges is null. Reading Privileges may first load the whole
            // list from the database.
            Privileges?.MoveUp(targetObject);
            return null;
        }

        /// <summary>
        /// Same as MoveUpPrivilege but moves the target one place down. A null list is skipped.
        /// </summary>
        public virtual string MoveDownPrivilege(IObjectAdministration admin, Privilege targetObject) {
            Privileges?.MoveDown(targetObject);
            return null;
        }

        /// <summary>
        /// Always 1, whatever the object's state.
        /// </summary>
        public int GetCompositionObjectsCount() {
            return 1;
        }

        /// <summary>
        /// The progress observer is counted before any copying. A null source gives a null message
        /// and makes both references null.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfPrivileges source, ProgressObserver progressObserver=null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            // The assignments run in quiet mode, and the finally block ends quiet mode even if an
            // assignment throws.
            try {
                // don't deep copy single objects likes Owner
                Owner = source?.Owner;
                // don't deep copy single objects likes SelectedPrivilege
                SelectedPrivilege = source?.SelectedPrivilege;
                // don't deep copy object lists like Privileges
            } finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Each getter is read once inside quiet mode. The null checks exist only to force that
        /// read; their results are not used. Privileges is not read here, so its cache stays as it
        /// was.
        /// </summary>
        public override void DeepLoad() {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if (Id is null) doNothing();
                if (Loid is null) doNothing();
                if (CreatedOn is null) doNothing();
                if (UpdatedOn is null) doNothing();
                if (SortKey is null) doNothing();
                if (Owner is null) doNothing();
                if (SelectedPrivilege is null) doNothing();
            } finally {
                StopQuietMode();
                // Logged in finally, so the duration is recorded even when loading throws.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        // single valued features

        public User Owner {
            get => v_Owner._Value;
            // The value holder is written only when object.Equals reports a change, so assigning
            // the current owner again leaves the holder untouched.
            set {
                if (!object.Equals(v_Owner._Value, value)) {
                    v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// Owner is stored by Id, as AddUpdateCommandParameters shows, and is created in the
        /// constructor.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner {
            get;
        }


        /// <summary>
        /// Both holders are created here and have no setter, so after construction they are never
        /// null. Owner and SelectedPrivilege get different values for the last flag.
        /// </summary>
        protected AdministrationOfPrivilegesBase() {
            v_Owner = new(this, "Owner", false, false);
            v_SelectedPrivilege = new(this, "SelectedPrivilege", false, true);
        }

        // object list features

        public IList<Privilege> Privileges  {
            // The first read loads all Privilege objects for DbSettings, not only ones tied to
            // this record. Later reads return the cache until RefreshDynamicValues clears it.
            get {
                if (privileges is null) {
                    privileges = PrivilegeBase.AllObjects(DbSettings);
                }
                return privileges;
            }
        }


        // single reference features

        public Privilege SelectedPrivilege {
            // Same guarded assignment as Owner, but this holder resolves its target by Loid, not
            // by Id.
            get => v_SelectedPrivilege._Value;
            set {
                if (!object.Equals(v_SelectedPrivilege._Value, value)) {
                    v_SelectedPrivilege._Value = value;
                }
            }
        }
        public ReferenceByLoidValue<Privilege> v_SelectedPrivilege {
            get;
        }

        public override void OnAmended() {
            base.OnAmended();
        }

        /// <summary>
        /// Only Owner is checked, so a change to SelectedPrivilege alone does not make the object
        /// count as amended.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Both reference holders are reset after the base values.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SelectedPrivilege.Reinit();
        }

        /// <summary>
        /// The selection is cleared through the setter, so the equality guard applies.
        /// </summary>
        public override void ResetTransientValues() {
            base.ResetTransientValues();
            SelectedPrivilege = null;
        }

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }


        /// <summary>
        /// Dropping the cache makes the next Privileges read query the database again.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            privileges = null;
        }

        /// <summary>
        /// Only the "Owner" key is read. If the dictionary lacks it, the current owner stays.
        /// SelectedPrivilege is never restored from persistent values.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner")) {
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            }
        }

        /// <summary>
        /// The assignment name "Owner" must match the parameter name added in
        /// AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            // The parameter holds the owner's Id, not its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        /// <summary>
        /// Reads known child elements in document order and ignores any other names, including the
        /// Privileges element that WriteXml emits. The loop runs in quiet mode, ended in finally
        /// even when parsing throws.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node) {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (System.Xml.XmlNode child in node.ChildNodes) {
                    var innerText = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name) {
                        case "Loid":
                            if (!string.IsNullOrEmpty(innerText)) {
                                // A non-empty Loid is saved at once, so fields read from elements
                                // after Loid are not part of that write.
                                Loid = new Guid(innerText);
                                UpdateObjectInDatabase();
                            }
                            break;
                        case "Owner":
                            if (!string.IsNullOrEmpty(loid)) {
                                // The Loid attribute is tried first. If it finds no user, the
                                // inner text is matched against Fullname. With no Loid attribute
                                // the owner becomes null, even when inner text is present. A
                                // malformed Loid makes Guid.Parse throw.
                                Owner = ObjectByValue<User>("Loid", Guid.Parse(loid), null) ?? ObjectByValue<User>("Fullname", innerText);
                            } else {
                                Owner = null;
                            }
                            break;
                        case "SelectedPrivilege":
                            if (!string.IsNullOrEmpty(loid)) {
                                // Same lookup order as Owner, but the fallback matches the inner
                                // text against Name.
                                SelectedPrivilege = ObjectByValue<Privilege>("Loid", Guid.Parse(loid), null) ?? ObjectByValue<Privilege>("Name", innerText);
                            } else {
                                SelectedPrivilege = null;
                            }
                            break;
                    }
                }
                // Runs once, after every child element has been applied.
                ExecuteSubsequentTasks();
            } finally {
                StopQuietMode();
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // Reading Privileges may first load every privilege. The list is cast to the Object
            // base type for the writer.
            writer.WriteElement("Privileges", Privileges?.Select(x => (Object)x).ToArray());
            writer.WriteElement("SelectedPrivilege", SelectedPrivilege);
        }

        /// <summary>
        /// Converts the <see cref="AdministrationOfPrivileges"/> instance to a lightweight data object.
        /// </summary>
        public DataObjects.AdministrationOfPrivileges ToLightWeightDataObjectForFormView(Guid formViewLoid) {
            // The form view is looked up in the model database. If it is missing, only the base
            // fields are returned.
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

            // Create base data object with common properties
            var dataObject = new DataObjects.AdministrationOfPrivileges {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            // If no form view found, return basic data object
            if (formView == null)
                return dataObject;

            // Early return if no attributes
            var attributes = EntityBase.ObjectByLoid(new Guid("222dd5d6-29eb-4186-8a3b-72751c7986a2"), DatabaseSettings.ModelDatabase)?.Attributes;

            // The entity's attributes are found by a fixed Loid. A missing entity or an empty
            // attribute list also gives the base fields only.
            if (attributes == null || !attributes.Any())
                return dataObject;

            // Conditionally assign properties based on form view requirements
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("64273e95-1f58-405c-a1ae-ed3169ffe189"))))
                dataObject.Owner = this.Owner?.Loid;

            // Each reference is filled only if the view needs that attribute. Privileges without a
            // Loid are left out, so the list can be shorter than Privileges.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("73fd87db-f415-4072-8d6c-593db88e41d5"))))
                dataObject.Privileges = this.Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f1e43a89-f674-4ca6-94a8-99eab266a3f5"))))
                dataObject.SelectedPrivilege = this.SelectedPrivilege?.Loid;

            return dataObject;
        }

        /// <summary>
        /// Converts the <see cref="AdministrationOfPrivileges"/> instance to a lightweight data object.
        /// </summary>
        public DataObjects.AdministrationOfPrivileges ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
            // Same steps as the form-view version, but the view is looked up as a table view.
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

            // Create base data object with common properties
            var dataObject = new DataObjects.AdministrationOfPrivileges {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            // If no table view found, return basic data object
            if (tableView == null)
                return dataObject;

            // Early return if no attributes
            var attributes = EntityBase.ObjectByLoid(new Guid("222dd5d6-29eb-4186-8a3b-72751c7986a2"), DatabaseSettings.ModelDatabase)?.Attributes;

            // A missing entity or empty attribute list returns only the base fields.
            if (attributes == null || !attributes.Any())
                return dataObject;

            // Conditionally assign properties based on table view requirements
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("64273e95-1f58-405c-a1ae-ed3169ffe189"))))
                dataObject.Owner = this.Owner?.Loid;

            // Privileges without a Loid are skipped, as in the form-view version.
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("73fd87db-f415-4072-8d6c-593db88e41d5"))))
                dataObject.Privileges = this.Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f1e43a89-f674-4ca6-94a8-99eab266a3f5"))))
                dataObject.SelectedPrivilege = this.SelectedPrivilege?.Loid;

            return dataObject;
        }

        /// <summary>
        /// Only the base fields are set. Owner, Privileges and SelectedPrivilege stay unset.
        /// </summary>
        public DataObjects.AdministrationOfPrivileges ToLightWeightDataObject() {
            // Create base data object with common properties
            var dataObject = new DataObjects.AdministrationOfPrivileges {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            return dataObject;
        }

        /// <summary>
        /// Fills every reference without checking any view. Reading Privileges here can trigger the
        /// full list load.
        /// </summary>
        public DataObjects.AdministrationOfPrivileges ToDataObject() {
            // Create base data object with common properties
            var dataObject = new DataObjects.AdministrationOfPrivileges {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            // Backing direct reference columns
            dataObject.Owner = this.Owner?.Loid;
            // Privileges with no Loid are left out of the list.
            dataObject.Privileges = this.Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            dataObject.SelectedPrivilege = this.SelectedPrivilege?.Loid;
            return dataObject;
        }

        /// <summary>
        /// Updates the <see cref="AdministrationOfPrivileges"/> instance from a <see cref="DataObjects.AdministrationOfPrivileges"/> data object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfPrivileges from) {
            // Assignments run in batch mode, ended in finally. A null Loid, CreatedOn or UpdatedOn
            // in the source keeps the current value. A null Owner or SelectedPrivilege clears the
            // reference. SortKey and Privileges are not copied.
            StartBatchMode();
                try {

                    Loid = from.Loid ?? Loid;
                    CreatedOn = from.CreatedOn ?? CreatedOn;
                    UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                    Owner = Object.ObjectByLoid<User>(from.Owner);
                    SelectedPrivilege = Object.ObjectByLoid<Privilege>(from.SelectedPrivilege);
                } finally {
                    StopBatchMode();
                }
        }
        
        /// <summary>
        /// Null or empty input returns null. Id and Privileges are never read. Owner and
        /// SelectedPrivilege come from the keys "OwnerLoid" and "SelectedPrivilegeLoid", which
        /// differ from the property names.
        /// </summary>
        public static DataObjects.AdministrationOfPrivileges Deserialize(string json) {
            if (string.IsNullOrEmpty(json)) return null;
            try {
                using var document = System.Text.Json.JsonDocument.Parse(json);
                var root = document.RootElement;

                return new DataObjects.AdministrationOfPrivileges {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    SelectedPrivilege = root.GetGuidValue("SelectedPrivilegeLoid"),
                };
            } catch (Exception ex) {
                // Any parse or read failure is logged together with the full JSON, and null is
                // returned instead of throwing.
                Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        public override string EntityName {
            get => "administration of privileges";
        }

        public override string EntityTechnicalName {
            get => "AdministrationOfPrivileges";
        }

        public override bool IsModelData {
            get => false;
        }

        /// <summary>
        /// Same value as DbTableName.
        /// </summary>
        public static readonly string TableName = "AdministrationOfPrivileges";

        /// <summary>
        /// SelectedPrivilege has no column, which matches its absence from the update assignments.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        /// <summary>
        /// Here identical to ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] CompositionPropertyNames = new string[] {
        };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// With prefix "x", each name becomes x.[Name], giving x.[Id], x.[Loid] through x.[Owner],
        /// joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static AdministrationOfPrivileges NewObject() {
            return NewObject<AdministrationOfPrivileges>();
        }

        /// <summary>
        /// Each key is the object's ToString followed by its technical Id string. Objects without
        /// an Id are skipped. Two objects giving the same key make ToDictionary throw. A target
        /// that is not an Object filters by a null Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfPrivileges> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<AdministrationOfPrivileges>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, oldest UpdatedOn first with Id as the tie-breaker. The
        /// known-up-to condition lets the caller resume after the last row seen. The joins and
        /// conditions are inserted verbatim after "1=1", so additionalConditions must begin with
        /// its own "and".
        /// </summary>
        public static IList<AdministrationOfPrivileges> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    " + GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") + $@"
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<AdministrationOfPrivileges>(sql);
        }

        public static AdministrationOfPrivileges ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<AdministrationOfPrivileges>(id, settings);
        }

        public static AdministrationOfPrivileges ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<AdministrationOfPrivileges>(loid, settings);
        }

        public static AdministrationOfPrivileges OwnObject() {
            return OwnObject<AdministrationOfPrivileges>();
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<AdministrationOfPrivileges>(columnName, value);
        }

        public static IList<AdministrationOfPrivileges> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<AdministrationOfPrivileges>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single order column is wrapped in a one-element array. A null order column stays
            // null.
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(AdministrationOfPrivileges), condition, orderByColumns, tableNameInSql);
        }
    }
}
