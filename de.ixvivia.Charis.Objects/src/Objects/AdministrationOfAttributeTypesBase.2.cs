/*
 * Maps the AdministrationOfAttributeTypes table to an object with one persisted reference, Owner
 * (a User stored by Id), plus an AttributeTypes list read from the database on demand. Column
 * values come in through UpdateObjectFromPersistentValues into the v_Owner holder and go back out
 * through the paired update assignment and parameter methods. The same state round-trips through
 * XML (UpdateFromXml/WriteXml) and through DataObjects.AdministrationOfAttributeTypes, where
 * references travel as Loid Guids. The attributeTypes cache is shared by the AttributeTypes getter
 * and RefreshDynamicValues, and every owner mutation inside copy, load and XML import runs between
 * StartQuietMode and StopQuietMode. The static members forward to the generic base lookups with
 * the concrete AdministrationOfAttributeTypes type filled in.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Data.Common;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Xml;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Abstract;


namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class AdministrationOfAttributeTypesBase : Object
    {
        public override string DbTableName => "AdministrationOfAttributeTypes";

        public override string EntityName => "administration of attribute types";

        /// <summary>
        /// Cache behind AttributeTypes: filled on first read and reset to null by
        /// RefreshDynamicValues, so the next read queries again. It comes from
        /// AttributeTypeBase.AllObjects, i.e. every attribute type in the database, not rows linked
        /// to this record.
        /// </summary>
        protected IList<AttributeType> attributeTypes;

        protected AdministrationOfAttributeTypesBase()
        {
            // Built in the constructor so v_Owner is never null; the "Owner" name here is the same
            // key used for persistent values, update SQL and XML below.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        #region Generated properties

        /// <summary>
        /// The setter writes the holder only when the new user differs by Equals, so re-assigning
        /// the current owner leaves v_Owner untouched.
        /// </summary>
        public User Owner { get => v_Owner._Value; set { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; } }

        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Queries with this object's DbSettings on first access; later reads return the cached
        /// list until RefreshDynamicValues clears it.
        /// </summary>
        public IList<AttributeType> AttributeTypes => attributeTypes ?? (attributeTypes = AttributeTypeBase.AllObjects(DbSettings));

        #endregion

        /// <summary>
        /// Only "AttributeTypes" yields a new AttributeType; any other attribute name, including
        /// "Owner", gets null.
        /// </summary>
        public override Object AddObjectFor(string attributeName) {
            switch (attributeName)
            {
                case "AttributeTypes": return NewObject<AttributeType>();
                default: return null;
            }
        }

        #region Actions

        #region Actions on object: AdministrationOfAttributeTypes
     
        /// <summary>
        /// Action to instruct the user interface to open the currently selected row of property <c>AttributeTypes</c>. 
        /// </summary>
        public virtual string OpenAttributeType(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("AttributeTypes");
            // Returns null, unlike DeleteAttributeType, which returns a notice text after acting.
            return null;
        }
     
        /// <summary>
        /// Action to instruct the user interface to create a new row of property <c>AttributeTypes</c>. 
        /// </summary>
        public virtual string CreateAttributeType(IObjectAdministration admin)
        {
            admin.AddRow("AttributeTypes", true);
            return null;
        }
     
        /// <summary>
        /// Action to remove the currently selected row from property <c>AttributeTypes</c>.
        /// </summary>
        public virtual string DeleteAttributeType(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("AttributeTypes");
            // The row is removed through admin first; the returned text is then passed back to the
            // caller as the action's message.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }
     
        /// <summary>
        /// Action to move the currently selected row of property <c>AttributeTypes</c> one position up.
        /// </summary>
        public virtual string MoveUpAttributeType(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("AttributeTypes");
            return null;
        }
     
        /// <summary>
        /// Action to move the currently selected row of property <c>AttributeTypes</c> one position down.
        /// </summary>
        public virtual string MoveDownAttributeType(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("AttributeTypes");
            return null;
        }
        #endregion
     
        #endregion

        public int GetCompositionObjectsCount() {
            // Fixed at 1 because CompositionPropertyNames is empty, so no composed objects add to
            // the count.
            var result = 1;
            return result;
        }

        public virtual void DeepCopyFrom(AdministrationOfAttributeTypes source, ProgressObserver progressObserver = null)
        {
            // The observer is optional; a null source yields a null progress message and, below, a
            // null Owner.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // The owner copy runs between StartQuietMode and StopQuietMode, and the finally keeps
            // that pair balanced even if the assignment throws.
            StartQuietMode();
            try {

                Owner = source?.Owner;

            } finally {
                StopQuietMode();
            }

        }

        public override void DeepLoad(){
            
            // Start time for the duration logged in the finally block.
            var start = DateTime.Now;
            
            base.DeepLoad();

            StartQuietMode();
            try {

                if (!Id.HasValue) {
                }
                if (!Loid.HasValue) {
                }
                if (!CreatedOn.HasValue) {
                }
                if (!UpdatedOn.HasValue) {
                }
                if (!SortKey.HasValue) {
                }
                if (Owner == null) {
                }
            } finally {
                StopQuietMode();
                // Logged in finally, so the duration is recorded even when base.DeepLoad throws.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        public override void OnAmended() {
            base.OnAmended();
        }

        public override bool IsAmended() { 
            // Short-circuits: amended if the base values or the owner holder report a change.
            if (base.IsAmended()) return true; 
            if (v_Owner.IsAmended()) return true; 
            return false;
        }

        public override void ReinitValues() {
            base.ReinitValues();
            // Owner is reinitialised after the base values, mirroring the order used in IsAmended.
            v_Owner.Reinit();
        }


        public override void ResetTransientValues()
        {
            base.ResetTransientValues();

        }

        protected override void WriteSingleValueCompositions() { 
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() { 
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next AttributeTypes read reload the full list.
            this.attributeTypes = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // A dictionary without an "Owner" key leaves the current owner as it is rather than
            // clearing it.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments) { 
            base.AddUpdateAssignments(assignments);
            // Must stay paired with the "Owner" parameter added in AddUpdateCommandParameters, or
            // the update statement and its parameters disagree.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) { 
            base.AddUpdateCommandParameters(parameters);
            // Persists the referenced user's Id, not its Loid; a null owner passes a null Id.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node){
            base.UpdateFromXml(node);

            StartQuietMode();
            try {
                // Child elements other than Loid and Owner are ignored; Owner is read from the
                // element's Loid attribute plus its text.
                foreach (XmlNode child in node.ChildNodes) {
                    var childValue = child.InnerText;
                    var loidAttribute = child.Attributes?["Loid"]?.Value;
                    switch (child.Name) {
                        case "Loid": {
                            // Empty text clears Loid; any other text must parse as a Guid or the
                            // constructor throws. The object is then written to the database right
                            // away, before later child elements are applied.
                            Loid = string.IsNullOrEmpty(childValue)
                                ? null
                                : new Guid(childValue);
                            UpdateObjectInDatabase();
                            break;
                        }
                        case "Owner": {
                            // No Loid attribute means no owner, even if the element has text.
                            // Otherwise the user is looked up by Loid first and, if none matches,
                            // by a Fullname equal to the element text; a malformed Loid makes
                            // Guid.Parse throw.
                            Owner = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : ObjectByValue<User>("Loid", Guid.Parse(loidAttribute))
                                  ?? ObjectByValue<User>("Fullname", childValue);
                            break;
                        }
                        default: break;
                    }
                }
            } finally {
                StopQuietMode();
            }

        }

        public override void WriteXml(XmlWriter writer){
            base.WriteXml(writer);

            XmlWriterExtension.WriteElement(writer, "Owner", Owner);
            // The list is written as base Object references; if AttributeTypes is null, null is
            // passed instead of an array.
            XmlWriterExtension.WriteElement(writer, "AttributeTypes", this.AttributeTypes?.Select(x => (Object) x).ToArray());

        }


        /// <summary>
        /// Same fields as ToDataObject except AttributeTypes, so no attribute type query is
        /// triggered.
        /// </summary>
        public DataObjects.AdministrationOfAttributeTypes ToLightWeightDataObject()
        {
            var result = new DataObjects.AdministrationOfAttributeTypes();
            result.Id = this.Id;
            result.Loid = this.Loid;
            result.CreatedOn = this.CreatedOn;
            result.UpdatedOn = this.UpdatedOn;
            result.SortKey = this.SortKey;
			// Owner travels as its Loid; it is null when there is no owner or the owner has no
			// Loid.
			result.Owner = this.Owner?.Loid;
            return result;
        }
        

        public DataObjects.AdministrationOfAttributeTypes ToDataObject()
        {
            var result = new DataObjects.AdministrationOfAttributeTypes();
            result.Id = this.Id;
            result.Loid = this.Loid;
            result.CreatedOn = this.CreatedOn;
            result.UpdatedOn = this.UpdatedOn;
            result.SortKey = this.SortKey;
            result.Owner = this.Owner?.Loid;
            // Attribute types without a Loid are dropped: three types, one of them unsaved, give a
            // list of two Guids.
            result.AttributeTypes = this.AttributeTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            return result;
        }

        /// <summary>
        /// Id and SortKey are not copied, and AttributeTypes is ignored; the owner is resolved from
        /// its Loid through ObjectByLoid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfAttributeTypes from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Owner = ObjectByLoid<User>(from.Owner);
        }


        #region Static members

        public static readonly string TableName = "AdministrationOfAttributeTypes";
        /// <summary>
        /// ColumnNames and AllColumnNames hold the same six columns; Owner is the only column
        /// beyond the common Id, Loid, CreatedOn, UpdatedOn and SortKey.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[] {  };
        public static readonly string IdentifyingAttributeName = "";

        public static string GetColumnNamesAsString(string prefix) {
            // With prefix "x" each column becomes e.g. x.[Id], x.[Loid], joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static AdministrationOfAttributeTypes NewObject(){
            return NewObject<AdministrationOfAttributeTypes>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            // A target that is not an Object, or has no Id, filters by a null id.
            int? inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
            var listToMap = string.IsNullOrEmpty(inverseAttributeName) 
                           ? AllObjects<AdministrationOfAttributeTypes>()
                           : ObjectsByValue<AdministrationOfAttributeTypes>(inverseAttributeName,
                              inverseAttributeId);
            // Objects without an Id are skipped; each key is the object's text followed by its
            // technical Id string, so two rows with the same text still get different keys.
            return listToMap.Where(x=> x.Id.HasValue).ToDictionary(x => (string) $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfAttributeTypes> AllObjects(DatabaseSettings settings = null){
            return AllObjects<AdministrationOfAttributeTypes>(settings);
        }

        public static IList<AdministrationOfAttributeTypes> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId){
            // Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker, after the
            // point given by knownUpTo/knownUpToId. The "1=1" lets additionalConditions start with
            // "and". Joins and conditions are inserted into the SQL as given.
            var sql = $@"select top 10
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
    x.Id asc";
    
            return ObjectsUsingSql<AdministrationOfAttributeTypes>(sql);
        }

        public static AdministrationOfAttributeTypes ObjectById(int? id, DatabaseSettings settings = null){
            return ObjectById<AdministrationOfAttributeTypes>(id, settings);
        }

        public static AdministrationOfAttributeTypes ObjectByLoid(Guid? loid, DatabaseSettings settings = null){
            return ObjectByLoid<AdministrationOfAttributeTypes>(loid, settings);
        }

        public static AdministrationOfAttributeTypes OwnObject(){
            return OwnObject<AdministrationOfAttributeTypes>();
        }


        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }
    
        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }
    
        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }
    
        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }
    
        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }
    
        public static IList<AdministrationOfAttributeTypes> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<AdministrationOfAttributeTypes>(columnName, value);
        }

        public static IList<AdministrationOfAttributeTypes> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<AdministrationOfAttributeTypes>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), new LikeCondition(columnName, value as string));
        }


        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            // A single order column is wrapped in a one-element array; null passes no ordering at
            // all.
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(AdministrationOfAttributeTypes), condition, orderByColumns, tableNameInSql, false);
        }

        #endregion

    }
}
