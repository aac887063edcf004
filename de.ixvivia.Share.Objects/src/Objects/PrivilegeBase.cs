/*
 * Extends the framework's Privilege type with persistence, XML import, transfer-object and query
 * helpers for the Privilege table, whose columns are Id, Loid, CreatedOn, UpdatedOn, SortKey and
 * Name. Most instance overrides only forward to the base class. The code added here reads a Loid
 * from XML, maps to and from the lightweight data object used for transfer and JSON, and offers
 * static lookups that bind the generic Object queries to Privilege. Every quiet or batch mode
 * started here is stopped in a finally block, so the mode is left even when an exception escapes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Share.Objects.Objects;
using System.Text.Json;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Share.Objects.Objects;

public abstract class PrivilegeBase : de.ixvivia.Charis.Objects.Objects.Privilege {

    #region Public Overrides
    /// <summary>
    /// Matches the static TableName, so instance-level and static SQL refer to the same table.
    /// </summary>
    public override string DbTableName { get { return "Privilege"; } }

    public override string ToString() {
        // Name is shown when set; otherwise the base text is used, so logs and the KeyIdMap keys
        // still get a value for unnamed objects.
        if (Name != null) 
        {
            return Name.ToString();
        }
        return base.ToString();
    }

    /// <summary>
    /// The number of the directly composite objects that are also objects in the database.
    /// </summary>
    /// <returns></returns>
    public int GetCompositionObjectsCount() {
        // A constant count: this type declares no composition properties, which matches the empty
        // CompositionPropertyNames.
        return 1;	//for this class
    }


    public virtual void DeepCopyFrom(Privilege source, ProgressObserver progressObserver = null) {
        // The copied object is counted before the base copy runs, so the progress message names
        // the source even if the copy then fails; a null source passes a null message.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source, null); // We don't count the basis of a copy object for now.
                
        // Quiet mode is always left through the finally block, so a later amendment is not
        // silenced by a failed copy.
        StartQuietMode();
        try {            
        }
        finally {
            StopQuietMode();
        }
    }

    public override void DeepLoad() {
        // The timestamp is taken before base.DeepLoad, so the logged duration covers the whole
        // load; if base.DeepLoad throws, nothing is logged because the try starts after it.
        DateTime startedOn = DateTime.Now;
        base.DeepLoad();
            
        StartQuietMode();
        try {            
        }
        finally {
            StopQuietMode();
            // GetCurrentMethod can return null, and the duration is only logged when it does not.
            MethodBase? currentMethod = MethodBase.GetCurrentMethod();
            if (currentMethod != null) {
                Log.LogDuration(currentMethod, startedOn, ToString());
            }
        }

    }
        
    #endregion

        
    protected PrivilegeBase() {
    }

    #region Event Handling
    /// <summary>
    /// wird aufgerufen, wenn Attribut-Inhalte verändert wurden
    /// Achtung: Attributveränderungen in dieser Methode lösen kein erneutes Auslösen aus, sind also fest eingebaut.
    /// (nicht zwingend auf unendliche Schleifen kontrolliert, Vorsicht!)
    /// </summary>
    public override void OnAmended() {
        // Only forwards; any handling added here would run after the base reaction to the
        // amendment.
        base.OnAmended();
    }
    #endregion

    public override bool IsAmended() {
        // The result is exactly the base result, because this type adds no fields of its own to
        // check.
        if (base.IsAmended()) 
        {
            return true;
        }

        return false;
    }

    #region ToMethods

    public override void ReinitValues() {
        base.ReinitValues();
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

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
        base.UpdateObjectFromPersistentValues(value);
    }

    #endregion

    #region UpdateAsignments
    protected override void AddUpdateAssignments(List<string> assignments) {
        base.AddUpdateAssignments(assignments);
    }
            
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
        base.AddUpdateCommandParameters(parameters);
    }
    #endregion

    #region IO
    public override void UpdateFromXml(XmlNode node) {
        // Base fields are read first; this override then handles only child elements named Loid
        // and ignores every other element name.
        base.UpdateFromXml(node);

        StartQuietMode();
        try {
            foreach (XmlNode cc in node.ChildNodes)
            {
                string x = cc.InnerText;
                switch (cc.Name)
                {
                    case "Loid": {
                        // Empty text clears the Loid, so <Loid></Loid> sets it to null; text that
                        // is not a valid Guid makes new Guid throw, and that exception leaves the
                        // method after quiet mode is stopped.
                        Guid? value = !string.IsNullOrEmpty(x) ? new Guid(x) : null;
                        Loid = value;
                        // Each Loid element is written to the database at once, so a node with two
                        // Loid children writes twice, and the last one wins.
                        UpdateObjectInDatabase();
                        } break;
                }
            }

            // Runs while still in quiet mode and after all children are applied, so follow-up
            // tasks see the final Loid.
            ExecuteSubsequentTasks();
        }
        finally {
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer) {
        base.WriteXml(writer);
    }

    #endregion

    #region CreateTransferObject

        /// <summary>
        /// Fills all required fields as object.
        /// </summary>        
        /// <param name="formViewLoid">Loid of the form view that determines the required fields.</param>
        public Share.Objects.DataObjects.Privilege ToLightWeightDataObjectForFormView(Guid formViewLoid) {

            // The view is read from the model database, not from the database this object came
            // from.
            FormView? formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

            // Identity and timestamp fields are always copied; only Name depends on the view.
            Share.Objects.DataObjects.Privilege transferObject = new Share.Objects.DataObjects.Privilege {Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};

            // A missing view or an entity without attributes still yields the identity-only object
            // rather than null.
            if (formView == null) {
                return transferObject;
            }

            // Loads a fixed entity by Loid and takes its attribute list; a failed lookup gives
            // null through the ?. chain and is handled by the next check.
            IList<Charis.Objects.Objects.Attribute>? attributes = ((EntityBase?)Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("8a239e33-6b74-426c-b6d9-3cc04389d24d"), DatabaseSettings.ModelDatabase))?.Attributes;

            if (attributes == null || !attributes.Any()) {
                return transferObject;
            }

            // Name is copied only when the view reports that it needs the attribute with this
            // fixed Loid; if that attribute is absent, FirstOrDefault passes null to NeedsDataFor.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("32f7a067-50e6-40b7-b769-37bbb555fcfd"))))) {	    
                transferObject.Name = Name;
            }

            return transferObject;

        }
        	
        /// <summary>
        /// Fills all required fields as object.
        /// </summary>        
        /// <param name="tableViewLoid">Loid of the table view that determines the required fields.</param>
        public Share.Objects.DataObjects.Privilege ToLightWeightDataObjectForTableView(Guid tableViewLoid) {

            // Same steps as the form-view variant, but the decision is made by a TableView looked
            // up in the model database.
            TableView? tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

            Share.Objects.DataObjects.Privilege transferObject = new Share.Objects.DataObjects.Privilege {Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};

            if (tableView == null) {
                return transferObject;
            }

            IList<Charis.Objects.Objects.Attribute>? attributes = ((EntityBase?)Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("8a239e33-6b74-426c-b6d9-3cc04389d24d"), DatabaseSettings.ModelDatabase))?.Attributes;

            if (attributes == null || !attributes.Any()) {
                return transferObject;
            }

            // Name is included only when the table view needs the attribute with this fixed Loid.
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("32f7a067-50e6-40b7-b769-37bbb555fcfd"))))) {	    
                transferObject.Name = Name;
            }

            return transferObject;
        }
        	
        /// <summary>
        /// Fills all required fields as data transfer object.
        /// </summary>        
        public Share.Objects.DataObjects.Privilege ToLightWeightDataObject() 
        {
	    
            // Unlike the view-specific variants, Name is always included.
            Share.Objects.DataObjects.Privilege dataObject = new Share.Objects.DataObjects.Privilege {Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name };
	    
            return dataObject; 

        }

        /// <summary>
        /// Fills all fields of type <see cref="Charis.Objects.Objects.Attribute"/> as data transfer object.
        /// </summary>
        public Share.Objects.DataObjects.Privilege ToDataObject() 
        {
	    
            // Fills the same fields as ToLightWeightDataObject, since Name is the only
            // non-identity column of this type.
            Share.Objects.DataObjects.Privilege dataObject = new Share.Objects.DataObjects.Privilege {Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name };
	    
            return dataObject; 

        }
	
        /// <summary>
        /// Updates all fields of type <see cref="Charis.Objects.Objects.Attribute"/> from data transfer object.
        /// </summary>
        public void UpdateFromDataObject(Share.Objects.DataObjects.Privilege from) 
        {
	    
            // Batch mode groups the field changes below, and the finally block ends it even when
            // the base update throws.
            StartBatchMode();
	    
            try {

                // The cast selects the base-type overload; without it the call would bind to this
                // method again and recurse without end.
                UpdateFromDataObject((Charis.Objects.DataObjects.Privilege) from);

                // Null source values keep the current ones, so a partial data object cannot clear
                // Loid, CreatedOn or UpdatedOn.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            } finally {
                StopBatchMode();
            }
        }

        public static Share.Objects.DataObjects.Privilege? Deserialize(string? json) 
        {	    
            // Null and empty input both yield null without logging.
            if (string.IsNullOrEmpty(json)) {
                return null;
            }
	    
            try {
                using JsonDocument jsonObject = JsonDocument.Parse(json);
                JsonElement root = jsonObject.RootElement;
                // Id is not read from the JSON, so a deserialized object always has no Id; any
                // parse or getter failure goes to the catch block.
                return new Share.Objects.DataObjects.Privilege {Loid = root.GetGuidValue("Loid"), CreatedOn = root.GetInstantValue("CreatedOn"), UpdatedOn = root.GetInstantValue("UpdatedOn"), SortKey = root.GetIntegerValue("SortKey"), Name = root.GetStringValue("Name")};
            } catch (Exception ex) 
            {
                // The failing JSON text is logged with the method name, and the caller gets null,
                // just as for empty input.
                Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }

    #endregion //CreateTransferObject
        

    /// <summary>
    /// Each access runs a new ObjectByLoid lookup with default settings; nothing is cached here, so
    /// repeated use means repeated lookups.
    /// </summary>
    public static Privilege Mitarbeiter => ObjectByLoid(new Guid("79464907-ad6c-421c-b640-d118d77ae06d"));
    public static Privilege Entwicklung => ObjectByLoid(new Guid("3437f30d-3051-4c5c-ad92-f2f3b43f5bc9"));
    public static Privilege Abteilungsleitung => ObjectByLoid(new Guid("8837d458-dd58-48ad-9aa2-12bc18dc1817"));
    public static Privilege Personal => ObjectByLoid(new Guid("45dc1db5-4910-4cae-88e0-6b4924d26043"));
    public static Privilege Verwaltung => ObjectByLoid(new Guid("f16d246e-50a6-459a-a701-41606c9d1f42"));
    public static Privilege ClockodoDatenimport => ObjectByLoid(new Guid("22bb9162-9bd0-4ab7-b318-07644a3c8d55"));
    public static Privilege BearbeitenVonSeiten => ObjectByLoid(new Guid("158cb377-5cd8-47fd-ba49-2c781abcc700"));
    public static Privilege Administrator => ObjectByLoid(new Guid("e99c2f53-7f5d-4187-babd-0c77cbe54d9e"));
        
	
    #region General Info

    public override string EntityName { get { return @"Berechtigung (Core)"; } }


    public override string EntityTechnicalName { get { return @"Privilege"; } }

    /// <summary>
    /// Whether the object itself is model version controlled.
    /// </summary>
    /// <returns></returns>
    public override bool IsModelData { get { return true; } }
    #endregion //General Info

    #region Generic Methods

    public static string GetColumnNamesAsString(string prefix) {
        // For prefix "x" this yields x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey]
        // and x.[Name], joined by ToCommaSeparatedString, in ColumnNames order.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Privilege NewObject() {
        return Object.NewObject<Privilege>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
        // A target that is not an Object, or is null, gives a null Id, so the filter below
        // searches for a null value.
        int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

        // Objects without an Id are skipped, so the ?? 0 fallback is never used. The key is the
        // object's text, a space, then its v_Id in technical form; ToDictionary throws if two
        // objects produce the same key.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }

    public static readonly string TableName = @"Privilege";
    /// <summary>
    /// Matches AllColumnNames and the properties copied into the data objects; a new column must be
    /// added to both arrays and to the mapping methods.
    /// </summary>
    public static readonly String[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name"  };
    public static readonly String[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name"  };
    public static readonly String[] CompositionPropertyNames = { };
    /// <summary>
    /// Name is the attribute that identifies a privilege, the same one that ToString shows.
    /// </summary>
    public static readonly string IdentifyingAttributeName = @"Name";

    public static IList<Privilege> AllObjects(DatabaseSettings? settings = null) {
        return AllObjects<Privilege>(settings);
    }

    public static IList<Privilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) 
    {
        // Returns at most 10 rows ordered by UpdatedOn, then Id, so repeated calls with the last
        // seen UpdatedOn and Id passed as knownUpTo and knownUpToId can read in pages; the join
        // and condition text is inserted verbatim, so it must be valid SQL that uses the alias x.
        return ObjectsUsingSql<Privilege>(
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
    public static Privilege? ObjectById(int? id, DatabaseSettings? settings = null) {
        return ObjectById<Privilege>(id, settings);
    }
    
    public static Privilege? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
        // The Loid-based lookup used by the static privilege properties and by the transfer-object
        // methods.
        return ObjectByLoid<Privilege>(loid, settings);
    }
    
    public static Privilege OwnObject() {
        // The generic result is cast to Privilege, so it throws if the framework returns another
        // type.
        return (Privilege) OwnObject<Privilege>();
    }
    
    public static IList<Privilege> ObjectsByValue(string columnName, bool? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsByValue(string columnName, Guid? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsByValue(string columnName, DateTime? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsByValue(string columnName, Int32? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsByValue(string columnName, Decimal? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsByValue(string columnName, String? value) {
        return ObjectsByValue<Privilege>(columnName, value);
    }

    public static IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) {
        return ObjectsUsingSql<Privilege>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value) {
        // A value that is not a string becomes null through the as cast, so non-string input does
        // not reach the LIKE condition as text.
        return BuildSelectStatement(typeof(Privilege), new LikeCondition(columnName, value as string), false); // don't check restrictions to enable maintenance of users
    }

    public static string BuildSelectStatement(string columnName, object? value) {
        return BuildSelectStatement(typeof(Privilege), new EqualCondition(new EqualColumn(columnName), value), false); // don't check restrictions to enable maintenance of users
    }
    public static string BuildSelectStatement(SqlCondition condition) {
        return BuildSelectStatement(typeof(Privilege), condition, (OrderByColumn?)null, false); // don't check restrictions to enable maintenance of users
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) {
        return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null, false); // don't check restrictions to enable maintenance of users
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string name) {
        // A single order column is wrapped in a one-element array; null means no ordering is
        // passed.
        return BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : new []{orderByColumns}, name, false); // don't check restrictions to enable maintenance of users
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
        return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null, false); // don't check restrictions to enable maintenance of users
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) {
        return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql, false); // don't check restrictions to enable maintenance of users
    }
        
    #endregion
}
