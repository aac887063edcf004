/*
 * Maps one row of the UserPrivilege table to an object that links a User to a Privilege, with the
 * privilege held twice: as the Privilege column referenced by Id and as PrivilegeRef referenced by
 * Loid. The constructor creates three value holders behind the reference properties, and the
 * persistence overrides (amend checks, reinit, loading persisted values, update assignments and
 * parameters) each walk those same three holders. The object converts to XML and to full or
 * view-filtered data objects, and is rebuilt from XML, a data object or JSON; the inbound XML and
 * data-object paths wrap their assignments in quiet or batch mode. The static members at the end
 * pass the concrete UserPrivilege type to the generic lookup and SQL-building helpers of the base
 * object class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using MimeKit.Utils;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects {
    /// <summary>
    ///  Mapping of the base class of all kinds of ``Privilege``s of a particular ``User``.
    /// </summary>
    public abstract class UserPrivilegeBase : Charis.Objects.Abstract.Object {
        /// <summary>
        ///  The name of the corresponding database table.
        /// </summary>
        
        public static readonly string TableName = "UserPrivilege";
        /// <summary>
        ///  The names of all columns in the database table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege", "PrivilegeRef"};
        /// <summary>
        /// Holds the same eight names as ColumnNames; GetColumnNamesAsString reads ColumnNames, not
        /// this array.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege", "PrivilegeRef"};
        public static readonly string[] CompositionPropertyNames = new string[] {};
        public static readonly string IdentifyingAttributeName = "";
        /// <summary>
        /// Exposes the static TableName per instance; the static SQL in AllObjects uses TableName
        /// directly.
        /// </summary>
        public override string DbTableName => TableName;
        public int GetCompositionObjectsCount() {
            return 1;
        }
        /// <summary>
        /// Copies base state through base.DeepCopyFrom, then takes only PrivilegeRef from the
        /// source; User and Privilege are not assigned here. The observer, if given, is advanced
        /// once before copying, and quiet mode is stopped in finally so a failing assignment does
        /// not leave it switched on.
        /// </summary>
        public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                PrivilegeRef = source?.PrivilegeRef;
            } finally {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Reads each persistent property once after base.DeepLoad, inside quiet mode; the null
        /// checks lead to no action, so only the getter calls have an effect. The finally block
        /// stops quiet mode and logs the time elapsed since entry with this object's text, even
        /// when loading throws.
        /// </summary>
        public override void DeepLoad() {
            var zzStartTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if(Id == null) {doNothing();}
                if(Loid == null) {doNothing();}
                if(CreatedOn == null) {doNothing();}
                if(UpdatedOn == null) {doNothing();}
                if(SortKey == null) {doNothing();}
                if(this.User == null) {doNothing();}
                if(this.PrivilegeRef == null) {doNothing();}
            }
            finally
            {
                StopQuietMode();
                var zzMethodBase = System.Reflection.MethodBase.GetCurrentMethod();
                if(zzMethodBase != null)
                    Charis.Conf.Tracing.Log.LogDuration(zzMethodBase, zzStartTime, ToString());
            }
        }
        /// <summary>
        /// User and Privilege are held by Id and PrivilegeRef by Loid, which is why
        /// AddUpdateCommandParameters writes v_User.Id and v_Privilege.Id but v_PrivilegeRef.Loid.
        /// Each holder receives this object and its column name.
        /// </summary>
        protected UserPrivilegeBase() {
            v_User = new ReferenceByIdValue<User>(this, "User");
            v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege");
            v_PrivilegeRef = new ReferenceByLoidValue<Privilege>(this, "PrivilegeRef");
        }
        public User User {
            get => v_User._Value;
            // Assigns only when the new value differs by Equals, so setting the current value
            // again leaves the holder untouched; the Privilege and PrivilegeRef setters follow the
            // same rule.
            set {
                if(!Equals(v_User._Value, value))
                    v_User._Value = value;
            }
        }
        public ReferenceByIdValue<User> v_User {get;}
        /// <summary>
        /// Marked obsolete in favour of PrivilegeRef, yet the persistence, XML and data-object
        /// methods of this class still read and write it alongside PrivilegeRef.
        /// </summary>
        [Obsolete("please use attribute PrivilegeRef instead")]
        public Privilege Privilege {
            get => v_Privilege._Value;
            set {
                if(!Equals(v_Privilege._Value, value))
                    v_Privilege._Value = value;
            }
        }
        public ReferenceByIdValue<Privilege> v_Privilege {get;}
        public Privilege PrivilegeRef {
            get => v_PrivilegeRef._Value;
            set {
                if(!Equals(v_PrivilegeRef._Value, value))
                    v_PrivilegeRef._Value = value;
            }
        }
        public ReferenceByLoidValue<Privilege> v_PrivilegeRef {get;}
        /// <summary>
        /// Passes the amendment on to the referenced User, if one is set, after the base handling.
        /// </summary>
        public override void OnAmended() {
            base.OnAmended();
            User?.OnAmended();
        }
        /// <summary>
        /// Returns true at the first amended part, checking the base state before the three
        /// reference holders; it returns false only when none of them reports a change.
        /// </summary>
        public override bool IsAmended()
        {
            if(base.IsAmended()) {return true;}
            if(v_User.IsAmended()) {return true;}
            if(v_Privilege.IsAmended()) {return true;}
            if(v_PrivilegeRef.IsAmended()) {return true;}
            return false;
        }
        /// <summary>
        /// Resets the base values and then each of the three holders; a new reference value added
        /// to the class needs a matching Reinit call here and matching lines in IsAmended,
        /// UpdateObjectFromPersistentValues and the update methods.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_User.Reinit();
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
        /// After the base refresh, also refreshes the referenced User when one is set; the two
        /// Privilege references are not refreshed.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            User?.Refresh();
        }
        /// <summary>
        /// Applies only the keys present in the dictionary, so a partial row leaves the other
        /// references as they were; each value goes to its holder quietly under the same column
        /// name.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            if(value.ContainsKey("User"))
                v_User.AssignValueQuietly(value["User"], "User");
            if(value.ContainsKey("Privilege"))
                v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
            if(value.ContainsKey("PrivilegeRef"))
                v_PrivilegeRef.AssignValueQuietly(value["PrivilegeRef"], "PrivilegeRef");
        }
        /// <summary>
        /// Adds one assignment per reference column after the base ones; the names must match
        /// entries in ColumnNames and the parameters added in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "User");
            AddUpdateAssignment(assignments, "Privilege");
            AddUpdateAssignment(assignments, "PrivilegeRef");
        }
        /// <summary>
        /// Parameter values are the stored keys, not the objects: Id for User and Privilege, Loid
        /// for PrivilegeRef, matching how each holder was created.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "User", v_User.Id);
            AddDbParameter(parameters, "Privilege", v_Privilege.Id);
            AddDbParameter(parameters, "PrivilegeRef", v_PrivilegeRef.Loid);
        }
        /// <summary>
        /// Reads each child element by name and ignores names it does not know; assignments run in
        /// quiet mode, and ExecuteSubsequentTasks runs after all children are applied but before
        /// quiet mode ends.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach(XmlNode propertyNode in node.ChildNodes) {
                    var value = propertyNode.InnerText;
                    var loidAttrValue = propertyNode.Attributes?["Loid"]?.Value;
                    switch(propertyNode.Name) {
                        case "Loid":
                            // An empty Loid element keeps the current Loid rather than clearing
                            // it.
                            if(!string.IsNullOrEmpty(value))
                                Loid = new Guid(value);
                            break;
                        case "User":
                            // A missing or empty Loid attribute clears User; otherwise the user is
                            // looked up by that Loid, and Guid.Parse throws on a malformed
                            // attribute value.
                            User = string.IsNullOrEmpty(loidAttrValue) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidAttrValue));
                            break;
                        case "Privilege":
                            // Without a Loid attribute the reference is cleared. With one, lookup
                            // is by Loid first and falls back to the element text as a Name only
                            // when no object has that Loid; for example, a Loid attribute matching
                            // no privilege together with the text "Admin" selects the privilege
                            // named Admin.
                            Privilege = string.IsNullOrEmpty(loidAttrValue) ? null : ObjectByValue<Privilege>("Loid", Guid.Parse(loidAttrValue)) ?? ObjectByValue<Privilege>("Name", value);
                            break;
                        case "PrivilegeRef":
                            // Resolved the same way as Privilege above, but assigned to
                            // PrivilegeRef.
                            PrivilegeRef = string.IsNullOrEmpty(loidAttrValue) ? null : ObjectByValue<Privilege>("Loid", Guid.Parse(loidAttrValue)) ?? ObjectByValue<Privilege>("Name", value);
                            break;
                    }
                }
                ExecuteSubsequentTasks();
            }
            finally {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Writes the three references after the base elements, under the same element names that
        /// UpdateFromXml reads back.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("User", this.User);
            writer.WriteElement("Privilege", this.Privilege);
            writer.WriteElement("PrivilegeRef", this.PrivilegeRef);
        }
        /// <summary>
        ///  Transforms this object into a LightWeightDataObject for the provided ``FormView``.
        ///  Light weight data objects are special purpose DataObjects which allow to transfer only a restricted set of attribute values. The selection of attributes to
        ///  be transferred is based on the specification of a ``FormView`` or a ``TableView``.
        /// </summary>
        /// <param name="formViewLoid">Unique identifier of the Model ``FormView`` of interest.</param>
        public DataObjects.UserPrivilege ToLightWeightDataObjectForFormView(Guid formViewLoid) {
            // The view and the entity definition are read from the model database, not from the
            // settings this object was loaded with.
            var formView = Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            // Id, Loid, the timestamps and SortKey are always filled; they make up the whole
            // result when the view or the entity attributes cannot be found.
            var result = new DataObjects.UserPrivilege { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};
            if(formView == null) {return result;}
            // Fetches the attribute list of the entity identified by this fixed Loid; each
            // reference below is matched to its attribute by another fixed Loid.
            var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("b6be8ed9-d247-497d-8444-78c6da8922b3"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(attributes == null || !attributes.Any()) {return result;}
            // A reference's Loid is copied only when the view needs data for its attribute;
            // otherwise that field keeps its default.
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("1568895b-73d7-4900-b1bf-f95a0ee1fad7")))))
                result.User = User?.Loid;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("e49d9b40-db14-4e07-81b6-c5bd3d9e7f21")))))
                result.Privilege = Privilege?.Loid;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("f9ea889c-8e5d-439e-ac88-2b62b8a657af")))))
                result.PrivilegeRef = PrivilegeRef?.Loid;
            return result;
        }
        /// <summary>
        ///  Transforms this object into a LightWeightDataObject for the provided ``TableView``.
        ///  Light weight data objects are special purpose DataObjects which allow to transfer only a restricted set of attribute values. The selection of attributes to
        ///  be transferred is based on the specification of a ``FormView`` or a ``TableView``.
        /// </summary>
        /// <param name="tableViewLoid">Unique identifier of the Model ``TableView`` of interest.</param>
        public DataObjects.UserPrivilege ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
            // Follows the same procedure as the form-view variant, with a TableView from the model
            // database deciding which references are copied.
            var tableView = Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.UserPrivilege { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};
            if(tableView == null) {return result;}
            var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("b6be8ed9-d247-497d-8444-78c6da8922b3"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(attributes == null || !attributes.Any()) {return result;}
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("1568895b-73d7-4900-b1bf-f95a0ee1fad7")))))
                result.User = User?.Loid;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("e49d9b40-db14-4e07-81b6-c5bd3d9e7f21")))))
                result.Privilege = Privilege?.Loid;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x =>  Equals(x.Loid, new Guid("f9ea889c-8e5d-439e-ac88-2b62b8a657af")))))
                result.PrivilegeRef = PrivilegeRef?.Loid;
            return result;
        }
        /// <summary>
        /// Carries only the base fields and never the references.
        /// </summary>
        public DataObjects.UserPrivilege ToLightWeightDataObject() {
            return new DataObjects.UserPrivilege { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};
        }
        /// <summary>
        /// Includes all three references as Loids; a reference that is not set gives null.
        /// </summary>
        public DataObjects.UserPrivilege ToDataObject() {
            return new DataObjects.UserPrivilege { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
                User = this.User?.Loid,
                Privilege = this.Privilege?.Loid,
                PrivilegeRef = this.PrivilegeRef?.Loid
            };
        }
        /// <summary>
        /// A null Loid or timestamp in the source keeps the current value, but the three references
        /// are always reassigned from the source Loids. SortKey and Id are not taken from the data
        /// object. Batch mode is stopped in finally even if a lookup throws.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.UserPrivilege from) {
            StartBatchMode();
            try {
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                this.User = ObjectByLoid<User>(from.User);
                this.Privilege = ObjectByLoid<Privilege>(from.Privilege);
                this.PrivilegeRef = ObjectByLoid<Privilege>(from.PrivilegeRef);
            }
            finally {
                StopBatchMode();
            }
        }
        /// <summary>
        /// Returns null for null or empty input and for any parse or read failure, which is logged
        /// with the method name and the raw JSON. References are read from the keys UserLoid,
        /// PrivilegeLoid and PrivilegeRefLoid, and no Id is read.
        /// </summary>
        public static DataObjects.UserPrivilege Deserialize(string json) {
            if(string.IsNullOrEmpty(json)) {return null;}
            try {
                using JsonDocument doc = JsonDocument.Parse(json);
                var root = doc.RootElement;
                return new DataObjects.UserPrivilege { Loid = root.GetGuidValue("Loid"), CreatedOn = root.GetInstantValue("CreatedOn"), UpdatedOn = root.GetInstantValue("UpdatedOn"), SortKey = root.GetIntegerValue("SortKey"), User = root.GetGuidValue("UserLoid"), Privilege = root.GetGuidValue("PrivilegeLoid"), PrivilegeRef = root.GetGuidValue("PrivilegeRefLoid")};
            }
            catch(Exception e) {
                Charis.Conf.Tracing.Log.Error(e, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()+", json: " + json);
                return null;
            }
        }

        /// <summary>
        /// Display name of the entity, as opposed to the technical name returned by
        /// EntityTechnicalName.
        /// </summary>
        public override string EntityName => "BenutzerBerechtigung (Core)";
        public override string EntityTechnicalName => "UserPrivilege";
        public override bool IsModelData => false;
        
        #region internals
        /// <summary>
        /// Qualifies each column with the given alias, so prefix "x" gives x.[Id], x.[Loid] and so
        /// on, joined into one comma-separated string.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) {
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }
        /// <summary>
        /// Hides the base NewObject so callers get the concrete UserPrivilege type.
        /// </summary>
        public new static UserPrivilege NewObject() {
            return Charis.Objects.Abstract.Object.NewObject<UserPrivilege>();
        }    
        /// <summary>
        /// Maps a display key made of the object's text and its technical Id to the Id. Without an
        /// inverse attribute name all objects are used; with one, only those whose column equals
        /// the Id of the target, which is null when the target is not a base Object. Objects
        /// without an Id are skipped, and two objects with the same key make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            return string.IsNullOrEmpty(inverseAttributeName)?AllObjects().Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id):ObjectsByValue(inverseAttributeName, inverseAttributeTargetId).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
        }    
        public static IList<UserPrivilege> AllObjects(DatabaseSettings settings = null) {
            return Charis.Objects.Abstract.Object.AllObjects<UserPrivilege>(settings);
        }    
        /// <summary>
        /// Returns at most ten rows, ordered by UpdatedOn and then Id. The known-up-to condition
        /// built from the given time and Id is appended, and additionalJoins and
        /// additionalConditions are inserted verbatim after the table and after where 1=1, so each
        /// condition must begin with and.
        /// </summary>
        public static IList<UserPrivilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<UserPrivilege>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }    
        public static UserPrivilege ObjectById(int? id, DatabaseSettings settings = null) {
            return Charis.Objects.Abstract.Object.ObjectById<UserPrivilege>(id, settings);
        }    
        public static UserPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return Charis.Objects.Abstract.Object.ObjectByLoid<UserPrivilege>(loid, settings);
        }    
        public static UserPrivilege OwnObject() {
            return Charis.Objects.Abstract.Object.OwnObject<UserPrivilege>();
        }    
        /// <summary>
        /// Each ObjectsByValue overload forwards to the generic base lookup with the concrete type;
        /// the static type of the value argument picks the overload.
        /// </summary>
        public static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, int? value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, string value) {
            return Charis.Objects.Abstract.Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        public static IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<UserPrivilege>(sql, settings);
        }
        /// <summary>
        /// The value is cast with as string, so a value of any other type reaches LikeCondition as
        /// null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), new LikeCondition(columnName, value as string), false);
        }
        public static string BuildSelectStatement(string columnName, object value) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), new EqualCondition(new EqualColumn(columnName), value), false);
        }
        /// <summary>
        /// These overloads differ only in ordering and table name: a single order column is wrapped
        /// in a one-element array, and a null one is passed on as null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn)null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null?null:new OrderByColumn[]{orderByColumns}, name, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql, false);
        }
        #endregion
    }
}
