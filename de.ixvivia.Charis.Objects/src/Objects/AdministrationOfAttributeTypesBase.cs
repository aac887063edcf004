/*
 * Provides the persistent base for the administration object that lists attribute types and holds
 * an owner user and one selected attribute type. The constructor creates ReferenceByIdValue
 * wrappers for Owner and SelectedAttributeType. Only Owner is a stored column: it is written by
 * AddUpdateAssignments and AddUpdateCommandParameters and read back in
 * UpdateObjectFromPersistentValues. SelectedAttributeType is cleared by ResetTransientValues.
 * AttributeTypes is not kept on the row; it is loaded lazily and dropped in RefreshDynamicValues.
 * The other members copy the object to and from XML, JSON and lightweight data objects, and static
 * helpers query the AdministrationOfAttributeTypes table.
 */
#pragma warning disable CS8612
using System;
using System.Collections.Generic;
using System.Linq;

using de.ixvivia.Charis.Interfaces;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Values;

using System.Data.Common;

using de.ixvivia.Charis.Tools;

using System.Text.Json;
using System.Xml;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Model manager administration for specifying the general aspects of the model at application run time.
    /// </summary>
    public abstract class AdministrationOfAttributeTypesBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// The current name of the table in the database.
        /// </summary>
        public override string DbTableName
        {
            get
            {
                // Must stay equal to the static TableName further down, since both name the same
                // table.
                return "AdministrationOfAttributeTypes";
            }
        }

        /// <summary>
        /// Only the AttributeTypes attribute accepts added objects and gets a fresh AttributeType
        /// from NewObject. Any other attribute name returns null, which tells the caller that
        /// nothing can be added there.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            if (attributeName == Attributes.AdministrationOfAttributeTypes.AttributeTypes)
            {
                return NewObject<AttributeType>();
            }

            return null;
        }

        #region services

        public virtual string OpenAttributeType(IObjectAdministration admin, AttributeType targetObject)
        {
            // The ObjectList passed with the object ties the shown form to this administration's
            // AttributeTypes list and its SelectedAttributeType reference, so the view can move
            // among sibling entries. The "as" cast gives null when this instance is not an
            // AdministrationOfAttributeTypes.
            admin.ShowObject(targetObject, Charis.Objects.Names.FormViews.AttributeType.AttributeType_,
                new ObjectList<AttributeType>(
                    admin,
                    this as global::de.ixvivia.Charis.Objects.Objects.AdministrationOfAttributeTypes, Charis.Objects.Names.Attributes.AdministrationOfAttributeTypes.AttributeTypes,
                    Charis.Objects.Names.Attributes.AdministrationOfAttributeTypes.SelectedAttributeType,
                    Charis.Objects.Names.FormViews.AttributeType.AttributeType_)
            );
            // Services return a message string for the caller. Here there is nothing to report, so
            // null is returned.
            return null;
        }

        public virtual string CreateAttributeType(IObjectAdministration admin)
        {
            // The new object is created and made the selection before the form opens, so the list
            // passed below already points at it as the selected entry.
            var newAttributeType = NewObject<AttributeType>();
            this.SelectedAttributeType = newAttributeType;
            admin.ShowObject(newAttributeType, "attribute type",
                new ObjectList<AttributeType>(
                    admin,
                    this as global::de.ixvivia.Charis.Objects.Objects.AdministrationOfAttributeTypes, Charis.Objects.Names.Attributes.AdministrationOfAttributeTypes.AttributeTypes,
                    Charis.Objects.Names.Attributes.AdministrationOfAttributeTypes.SelectedAttributeType,
                    Charis.Objects.Names.FormViews.AttributeType.AttributeType_)
            );
            return null;
        }

        public virtual string DeleteAttributeType(IObjectAdministration admin, AttributeType targetObject)
        {
            // A null target skips the delete, but the same hint text is still returned in both
            // cases.
            if (targetObject != null) targetObject.DeleteInDatabase();
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        public virtual string MoveUpAttributeType(IObjectAdministration admin, AttributeType targetObject)
        {
            // Reading AttributeTypes may load the list first; MoveUp then reorders the target
            // inside that cached list. When the list is null, nothing happens.
            var source = AttributeTypes;
            if (source is null) return null;
            source.MoveUp(targetObject);
            return null;
        }

        public virtual string MoveDownAttributeType(IObjectAdministration admin, AttributeType targetObject)
        {
            // Mirror of MoveUpAttributeType, using MoveDown on the cached list.
            var source = AttributeTypes;
            if (source is null) return null;
            source.MoveDown(targetObject);
            return null;
        }
        #endregion

        #region composition utilitites
        public int GetCompositionObjectsCount()
        {
            // Always reports one composition object, whatever the state of the instance.
            return 1;
        }
        #endregion

        /// <summary>
        /// The progress observer is advanced once, with the source's text. The base copy runs
        /// first. Owner and selection are then set in quiet mode, and a null source leaves both
        /// null. The AttributeTypes cache is not copied, so the copy reloads it on first access.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfAttributeTypes source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                this.Owner = source?.Owner;
                this.SelectedAttributeType = source?.SelectedAttributeType;

            } finally {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so that the logged duration covers the
            // base load too.
            var start = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                // Each property is read in turn inside quiet mode. The branches only call
                // doNothing.
                if (Id is null) doNothing();
                if (Loid is null) doNothing();
                if (CreatedOn is null) doNothing();
                if (UpdatedOn is null) doNothing();
                if (SortKey is null) doNothing();
                if (Owner is null) doNothing();
                if (SelectedAttributeType is null) doNothing();

            } finally {
                // Quiet mode ends and the duration is logged in the finally block, so both happen
                // even when loading throws.
                StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                    global::de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(method, start, this.ToString(), default(bool?));
            }
        }


        protected AdministrationOfAttributeTypesBase()
        {
            // The property names given to the wrappers are the same names used for the column, the
            // XML elements and the persistent-value keys elsewhere in this class.
            this.v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            this.v_SelectedAttributeType = new ReferenceByIdValue<AttributeType>(this, "SelectedAttributeType", false, true);
        }

        #region property features
        ///<summary>
        ///The referenced owner object.
        ///</summary>
        public User Owner
        {
            get
            {
                return this.v_Owner._Value;
            }
            set
            {
                // The wrapper is assigned only when Equals reports a change, so setting the
                // current value again leaves the wrapper untouched.
                if (!Equals(this.v_Owner._Value, value)) {
                    this.v_Owner._Value = value;
                }
            }
        }
        ///<summary>
        ///The ValueObject that is storing the object pointed by this Object.
        ///</summary>
        public ReferenceByIdValue<User> v_Owner { get; }
        ///<summary>
        ///  Returns all attribute type instances.
        ///</summary>
        public IList<AttributeType> AttributeTypes
        {
            get
            {
                // The first read caches AttributeTypeBase.AllObjects for this object's DbSettings.
                // The list therefore holds every attribute type in that database, not only ones
                // linked to this administration. It stays cached until RefreshDynamicValues sets
                // the field back to null.
                return attributeTypes ?? (attributeTypes = AttributeTypeBase.AllObjects(DbSettings));
            }
        }
        /// <summary>
        /// Null until AttributeTypes is first read, and again after RefreshDynamicValues.
        /// </summary>
        protected IList<AttributeType> attributeTypes;
        ///<summary>
        ///The selected AttributeType object.
        ///</summary>
        public AttributeType SelectedAttributeType
        {
            get
            {
                return this.v_SelectedAttributeType._Value;
            }
            set
            {
                // Same change guard as Owner: an equal value is not assigned again.
                if (!Equals(this.v_SelectedAttributeType._Value, value)) {
                    this.v_SelectedAttributeType._Value = value;
                }
            }
        }
        ///<summary>
        ///The ValueObject that is storing the object pointed by this Object.
        ///</summary>
        public ReferenceByIdValue<AttributeType> v_SelectedAttributeType { get; }

        #endregion
        #region overridables

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Only the base values and Owner count as amendments; SelectedAttributeType is not a
            // stored column.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both reference wrappers are reinitialised after the base values.
            v_Owner.Reinit();
            v_SelectedAttributeType.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // Going through the setter keeps the Equals guard, so a selection that is already null
            // is not reassigned.
            SelectedAttributeType = null;
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override  void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next AttributeTypes read query the database again.
            attributeTypes = null;
        }
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is assigned only when the row dictionary has the key, and quietly, so loading
            // from the database does not count as a user change.
            if (value.ContainsKey("Owner")) this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Owner is the only column this class adds to the UPDATE assignments, matching
            // ColumnNames.
            this.AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries v_Owner.Id, the id of the referenced user row, not the user
            // object.
            this.AddDbParameter(parameters, "Owner", this.v_Owner.Id);
        }
#pragma warning disable CS8632
        /// <summary>
        /// Child elements are processed in document order, all in quiet mode. Unknown element names
        /// are skipped, AttributeTypes among them. ExecuteSubsequentTasks runs once after the loop
        /// and before quiet mode ends.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode? node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (XmlNode subNode in node.ChildNodes) {
                    var value = subNode.InnerText;
                    var loid = subNode.Attributes?["Loid"]?.Value;
                    switch (subNode.Name) {
                        case "Loid":
                            // Empty text sets Loid to null, and a malformed value makes the Guid
                            // constructor throw. The object is written to the database right after
                            // Loid changes.
                            if (!string.IsNullOrEmpty(value)) Loid = new Guid(value);
                            else Loid = null;
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            if (!string.IsNullOrEmpty(loid))
                                Owner = ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", value);
                            else Owner = null;
                            break;
                        case "SelectedAttributeType":
                            if (!string.IsNullOrEmpty(loid))
                                SelectedAttributeType = ObjectByValue<AttributeType>("Loid", Guid.Parse(loid)) ?? ObjectByValue<AttributeType>("Name", value);
                            else SelectedAttributeType = null;
                            break;
                    }
                }
                ExecuteSubsequentTasks();
            }
            finally {
                StopQuietMode();
            }
        }
#pragma warning restore CS8632

        public override void WriteXml(XmlWriter writer)
        {
            // AttributeTypes is written as an array of the whole cached list, while UpdateFromXml
            // never reads that element back.
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // The Select copies the list into a new array. A null list passes null to
            // WriteElement.
            writer.WriteElement("AttributeTypes", AttributeTypes?.Select(x => x).ToArray());
            writer.WriteElement("SelectedAttributeType", SelectedAttributeType);
        }

        public DataObjects.AdministrationOfAttributeTypes ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The five base fields are always filled. When the form view or the model entity's
            // attributes cannot be found, only those fields are returned.
            var formView = FormViewBase.ObjectByLoid(formViewLoid, Conf.DatabaseSettings.ModelDatabase);
            var dataObject = new DataObjects.AdministrationOfAttributeTypes
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            if (formView == null) return dataObject;
            // The fixed Loid selects an entity record in the model database. A missing entity or
            // an empty attribute list leads to the early return below.
            var attributes = EntityBase.ObjectByLoid(new Guid("dc6c7c39-aacd-4401-b936-a089c674ce97"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;
            // Each reference field is filled only when the form view needs the attribute with that
            // fixed Loid. A Loid that matches no attribute passes null to NeedsDataFor.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b2dc5348-dd4f-46de-9fd3-6bc2e1a54593")))) dataObject.Owner = this.Owner?.Loid;
            // Attribute types without a Loid are dropped; for example, three types with one null
            // Loid give a list of two Guids.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2fcd2cb4-b338-4b17-a6d9-a456cfa06a4e")))) dataObject.AttributeTypes = this.AttributeTypes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b8d6d58e-3eaf-4c77-975a-fa06170f2b54")))) dataObject.SelectedAttributeType = this.SelectedAttributeType?.Loid;
            
            return dataObject;
        }

        public DataObjects.AdministrationOfAttributeTypes ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Same projection as the form-view variant, with the table view deciding which
            // reference fields to fill.
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, Conf.DatabaseSettings.ModelDatabase);
            var dataObject = new DataObjects.AdministrationOfAttributeTypes
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            if (tableView == null) return dataObject;
            var attributes = EntityBase.ObjectByLoid(new Guid("dc6c7c39-aacd-4401-b936-a089c674ce97"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return dataObject;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b2dc5348-dd4f-46de-9fd3-6bc2e1a54593")))) dataObject.Owner = this.Owner?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2fcd2cb4-b338-4b17-a6d9-a456cfa06a4e")))) dataObject.AttributeTypes = this.AttributeTypes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b8d6d58e-3eaf-4c77-975a-fa06170f2b54")))) dataObject.SelectedAttributeType = this.SelectedAttributeType?.Loid;
            
            return dataObject;
        }

        public DataObjects.AdministrationOfAttributeTypes ToLightWeightDataObject()
        {
            // Holds only Id, Loid, the two timestamps and SortKey, with no references.
            return new DataObjects.AdministrationOfAttributeTypes
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
        }

        public DataObjects.AdministrationOfAttributeTypes ToDataObject()
        {
            var dataObject = new DataObjects.AdministrationOfAttributeTypes
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            // Unlike the view-specific variants, all references are filled unconditionally, each
            // stored as a Loid.
            dataObject.Owner = this.Owner?.Loid;
            dataObject.AttributeTypes = this.AttributeTypes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            dataObject.SelectedAttributeType = this.SelectedAttributeType?.Loid;

            return dataObject;
        }

        public void UpdateFromDataObject(DataObjects.AdministrationOfAttributeTypes from)
        {
            // Changes are gathered in batch mode, which ends in the finally block even when a
            // lookup throws.
            StartBatchMode();
            try {
                // A null incoming Loid or timestamp keeps the current value. Id, SortKey and
                // AttributeTypes are not taken from the data object.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // Owner and selection are always overwritten, so a null Loid in the data object
                // clears them, unlike the fields above.
                Owner = ObjectByLoid<User>(from.Owner);
                SelectedAttributeType = ObjectByLoid<AttributeType>(from.SelectedAttributeType);
            }
            finally {
                StopBatchMode();
            }
        }

        public static DataObjects.AdministrationOfAttributeTypes Deserialize(string json)
        {
            // Null or empty input returns null without parsing.
            if (string.IsNullOrEmpty(json)) return null;
            try {
                // The using declaration disposes the parsed document when the method exits.
                // References are read from properties with a "Loid" suffix, and Id and
                // AttributeTypes are not read.
                using var doc = JsonDocument.Parse(json);
                var root = doc.RootElement;
                return new DataObjects.AdministrationOfAttributeTypes
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    SelectedAttributeType = root.GetGuidValue("SelectedAttributeTypeLoid")
                };
            }
            catch (Exception ex) {
                // Any parse or read failure is logged with the method name and the raw JSON, and
                // null is returned instead of throwing.
                global::de.ixvivia.Charis.Conf.Tracing.Log.Error(ex, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        public override string EntityName => "administration of attribute types";
        
        public override string EntityTechnicalName => "AdministrationOfAttributeTypes";
        
        public override bool IsModelData => true;
        #endregion
        #region statics

        #region generated code first

        public static readonly string TableName = "AdministrationOfAttributeTypes";


        /// <summary>
        /// Only stored columns are listed, so the two attribute-type references do not appear. This
        /// array matches AllColumnNames.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };


        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };


        /// <summary>
        /// Empty, in line with GetCompositionObjectsCount having no single-value compositions to
        /// write or delete.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[0];


        public static readonly string IdentifyingAttributeName = "";

        #endregion
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column is qualified and bracketed; prefix "x" gives x.[Id], x.[Loid],
            // x.[CreatedOn] and so on, joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        public static AdministrationOfAttributeTypes NewObject()
        {
            return NewObject<AdministrationOfAttributeTypes>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The target's Id is taken only when it is a Charis object; anything else gives null.
            var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Without an inverse attribute name, all objects are mapped; with one, only rows whose
            // column equals the target's Id. Rows without an Id are skipped. The key is the
            // object's text plus its technical id, and ToDictionary throws on a duplicate key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
        }

        public static IList<AdministrationOfAttributeTypes> AllObjects(Conf.DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfAttributeTypes>(settings);
        }

        public static IList<AdministrationOfAttributeTypes> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows, oldest UpdatedOn first, with Id breaking ties, which suits
            // stepping forward from the known-up-to point. additionalJoins and
            // additionalConditions are pasted into the SQL as raw text after "1=1", so conditions
            // must begin with their own connective such as "and". The call passes null database
            // settings.
            return ObjectsUsingSql<AdministrationOfAttributeTypes>(
                (@$"select top 10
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
    x.Id asc")
                , null);
        }

        public static AdministrationOfAttributeTypes ObjectById(int? id, Conf.DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfAttributeTypes>(id, settings);
        }

        public static AdministrationOfAttributeTypes ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfAttributeTypes>(loid, settings);
        }

        public static AdministrationOfAttributeTypes OwnObject()
        {
            return OwnObject<AdministrationOfAttributeTypes>();
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, bool? value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, Guid? value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, DateTime? value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, int? value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, decimal? value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, string value)
        {
          return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfAttributeTypes>(sql, settings);
        }
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A non-string value becomes null through the "as string" cast before the LIKE
            // condition is built.
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), new LikeCondition(columnName, value as string), false);
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, default(OrderByColumn), false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null is passed on as null.
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns == null ? null : (new[] { orderByColumns }), name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns, tableNameInSql, false);
        }
        #endregion
    }
}
