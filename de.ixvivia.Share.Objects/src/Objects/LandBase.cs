/*
 * Persistent object mapped to the "Land" table, holding two string values, Name and AbkürzungIso2,
 * on top of the framework base class Charis.Objects.Abstract.Object. Each persistence hook calls
 * the base version first and then handles the two values, so the base columns are always handled
 * before these. The same two values are copied to and from XML, JSON and DataObjects.Land. Writes
 * that should not trigger change handling are wrapped in quiet or batch mode, which a finally
 * block always ends. The static finders and select builders pass the concrete Land type to the
 * generic framework methods.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using System.Text.Json;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using de.ixvivia.Share.Objects.DataObjects;
using Serilog.Context;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Abstract;


namespace de.ixvivia.Share.Objects.Objects {

public abstract class LandBase
    : Charis.Objects.Abstract.Object {

    public static readonly string TableName = "Land";

    /// <summary>
    /// Returns the same text as TableName, so the two must be changed together.
    /// </summary>
    public override string DbTableName {
        get { return "Land" ; }
        }


    /// <summary>
    /// Column order here sets the column order of GetColumnNamesAsString and so of the select list
    /// in the SQL-based AllObjects; AllColumnNames currently holds the same seven entries.
    /// </summary>
    public static readonly string[] ColumnNames = { 
        "Id", 
        "Loid", 
        "CreatedOn", 
        "UpdatedOn", 
        "SortKey", 
        "Name", 
        "AbkürzungIso2"
        };
    public static readonly string[] AllColumnNames = { 
        "Id", 
        "Loid", 
        "CreatedOn", 
        "UpdatedOn", 
        "SortKey", 
        "Name", 
        "AbkürzungIso2"
        };



    /// <summary>
    /// Empty, so the composition hooks below only delegate to the base class.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = {
        };


    public static readonly string IdentifyingAttributeName = "Name";

    /// <summary>
    /// Falls back to the base text while Name is null; KeyIdMap and progress messages use this
    /// text.
    /// </summary>
    public override string ToString() {
        if (Name != null)
            return Name.ToString();
        else
            return base.ToString() ;
        }

    /// <summary>
    /// Counts this object alone, since no composition properties are listed.
    /// </summary>
    public int GetCompositionObjectsCount() {
        return 1;
        }


    /// <summary>
    /// Base values are copied first, outside quiet mode; only the two own values are set quietly.
    /// With a null source both values become null rather than being kept.
    /// </summary>
    public virtual void DeepCopyFrom(Land source, ProgressObserver progressObserver = null) {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);
        StartQuietMode();
        try {
            Name = source?.Name;
            AbkürzungIso2 = source?.AbkürzungIso2;
            }
        finally {
            StopQuietMode();
            }
        }


    public override void DeepLoad() {
        var start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try {
            if (Id == null)
                doNothing() ;
            if (Loid == null)
                doNothing() ;
            if (CreatedOn == null)
                doNothing() ;
            if (UpdatedOn == null)
                doNothing() ;
            if (SortKey == null)
                doNothing() ;
            if (Name == null)
                doNothing() ;
            if (AbkürzungIso2 == null)
                doNothing() ;
            }
        finally {
            StopQuietMode();
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }


    // c'tor

    protected LandBase() {
        // The value holders are get-only, so they can only be created here; the string given to
        // each must match its column name, which the persistence methods below also use.
        v_Name = new Charis.Objects.Values.StringValue(this, "Name");
        v_AbkürzungIso2 = new Charis.Objects.Values.StringValue(this, "AbkürzungIso2");
        }

    // Name
    public string Name { 
        // The property holds no field of its own; every read and write goes through the value
        // holder, which tracks amendments.
        get { return v_Name._Value; }
        set { v_Name._Value = value; } }
    public Charis.Objects.Values.StringValue v_Name { get; }
    // AbkürzungIso2
    public string AbkürzungIso2 { 
        get { return v_AbkürzungIso2._Value; }
        set { v_AbkürzungIso2._Value = value; } }
    public Charis.Objects.Values.StringValue v_AbkürzungIso2 { get; }

    public override void OnAmended() {
        base.OnAmended();
        }


    /// <summary>
    /// Short-circuits: the first amended part found returns true, checking the base values before
    /// Name and then AbkürzungIso2.
    /// </summary>
    public override bool IsAmended() {
        if (base.IsAmended())
            return true;
        if (v_Name.IsAmended())
            return true;
        if (v_AbkürzungIso2.IsAmended())
            return true;
        return false ;
        }


    /// <summary>
    /// Each value holder added to the constructor must also be reset here, or it would keep stale
    /// state after a reload.
    /// </summary>
    public override void ReinitValues() {
        base.ReinitValues();

        v_Name.Reinit();
        v_AbkürzungIso2.Reinit();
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


    /// <summary>Update persistent object (model object) from persistent values of this object</summary>
    /// <remarks>target object type is model object</remarks>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
        // Only keys present in the dictionary are assigned, so a partial row leaves the other
        // values as they were; assignment is quiet and does not mark the object as amended.
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("Name"))
            v_Name.AssignValueQuietly(value["Name"], "Name");
        if (value.ContainsKey("AbkürzungIso2"))
            v_AbkürzungIso2.AssignValueQuietly(value["AbkürzungIso2"], "AbkürzungIso2");
        }




    /// <summary>
    /// The assignments and the parameters added in AddUpdateCommandParameters must name the same
    /// columns, one per value, or the update command would reference a missing parameter.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments) {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Name") ;
        AddUpdateAssignment(assignments, "AbkürzungIso2") ;
        }


    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters) {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Name", Name) ;
        AddDbParameter(parameters, "AbkürzungIso2", AbkürzungIso2) ;

        }



    public override void UpdateFromXml(System.Xml.XmlNode node) {
        base.UpdateFromXml(node);

        StartQuietMode();
        try {
            // Element names not matched below are ignored, so XML with extra elements still loads.
            foreach (System.Xml.XmlNode childNode in node.ChildNodes) {
                var nodeText = childNode.InnerText;
                var loidText = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name) {

                    case "Loid":
                        // An empty Loid element sets Loid to null; any other text must be a valid
                        // GUID, or the Guid constructor throws and the remaining elements are not
                        // read.
                        Loid = string.IsNullOrEmpty(nodeText) ? null: new Guid(nodeText);
                        // The object is written as soon as its Loid is read, before the Name and
                        // AbkürzungIso2 elements that follow, so those values reach the database
                        // only by a later write.
                        UpdateObjectInDatabase();
                        break;

                    case "Name":
                        Name = nodeText;
                        break;

                    case "AbkürzungIso2":
                        AbkürzungIso2 = nodeText;
                        break;

                    default:
                        break;
                    }
                }
            // Runs once after all elements are read and before quiet mode ends.
            ExecuteSubsequentTasks() ;
            }
        finally {
            StopQuietMode();
            }
        }


    public override void WriteXml(System.Xml.XmlWriter writer) {
        base.WriteXml(writer);
        writer.WriteElement("Name", Name);
        writer.WriteElement("AbkürzungIso2", AbkürzungIso2);
        }


    /// <summary>Create a DataObject to use in: 
    /// 	the API of the entity service 
    /// 	web services and 
    /// 	on the entity pages in the front end of the web application. 
    /// 
    /// 	Transient associations won't get listed.  
    /// </summary>
    public DataObjects.Land ToLightWeightDataObjectForFormView(Guid formViewLoid) { 
        // Id, Loid, timestamps and SortKey are always filled; Name and AbkürzungIso2 are added
        // only when the form view asks for them. If the form view is not found, only these five
        // values are returned.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.Land() {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey
            } ; 
        if (formView == null)
            return dataObject ;
        // The entity and its attribute list are loaded from the model database by a fixed Loid;
        // with no attributes, neither value is filled.
        var attributes = EntityBase.ObjectByLoid(Guid.Parse("75ac70f4-fd21-4f16-a108-866e9ca2d8eb"), DatabaseSettings.ModelDatabase)?.Attributes ;
        if (attributes == null || !attributes.Any())
            return dataObject ;
        // Each value is matched to its attribute by a fixed Loid; if no attribute has that Loid,
        // FirstOrDefault passes null to NeedsDataFor.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4bbd4825-25f6-4eb4-877d-7b9ce501eaf9"))))
            dataObject.Name = Name;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("fd00bfcf-79bb-48a5-9b3b-894b6a72e356"))))
            dataObject.AbkürzungIso2 = AbkürzungIso2;
        return dataObject ;
        }



    /// <summary>Create a DataObject to use in: 
    /// 	the API of the entity service 
    /// 	web services and 
    /// 	on the entity pages in the front end of the web application. 
    /// 
    /// 	Transient associations won't get listed.  
    /// </summary>
    public DataObjects.Land ToLightWeightDataObjectForTableView(Guid tableViewLoid) { 
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.Land() {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey
            } ; 
        if (tableView == null)
            return dataObject ;
        // Same steps as the form-view version, but the table view decides which values are filled.
        var attributes = EntityBase.ObjectByLoid(Guid.Parse("75ac70f4-fd21-4f16-a108-866e9ca2d8eb"), DatabaseSettings.ModelDatabase)?.Attributes ;
        if (attributes == null || !attributes.Any())
            return dataObject ;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4bbd4825-25f6-4eb4-877d-7b9ce501eaf9"))))
            dataObject.Name = Name;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("fd00bfcf-79bb-48a5-9b3b-894b6a72e356"))))
            dataObject.AbkürzungIso2 = AbkürzungIso2;
        return dataObject ;
        }



    /// <summary>Create a DataObject to use in: 
    /// 	entity services 
    /// 	web services and 
    /// 	on the entity pages in the front end of the web application. 
    /// 
    /// 	Transient associations won't get listed.  
    /// </summary>
    public DataObjects.Land ToLightWeightDataObject() {
        // Unlike ToDataObject, AbkürzungIso2 is not filled here, so it stays at its default in the
        // result.
        return new DataObjects.Land() {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey, 
            Name=Name
            
            } ; 
        }


    /// <summary>Create a DataObject to use in: 
    /// 	entity services 
    /// 	web services and 
    /// 	on the entity pages in the front end of the web application. 
    /// 
    /// 	Transient associations won't show up in this version. 
    /// </summary>
    public DataObjects.Land ToDataObject() {
        return new DataObjects.Land() {
            Id = Id, 
            Loid = Loid, 
            CreatedOn = CreatedOn, 
            UpdatedOn = UpdatedOn, 
            SortKey = SortKey, 
            Name=Name,
            AbkürzungIso2=AbkürzungIso2
            } ; 
        }


    /// <summary>Update an object from an DataObject 
    /// 
    /// Does not write it to the database. 
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Land from) {
        // Batch mode is ended in finally even if an assignment throws.
        StartBatchMode();
        try {
            // Null Loid and timestamps in the source keep the current values; Id and SortKey are
            // never taken from the source.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            // The two strings are copied as given, so a null in the source clears the current
            // value.
            Name = from.Name;
            AbkürzungIso2 = from.AbkürzungIso2;
            }
        finally {
            StopBatchMode();
            }
        }


    /// <summary>Deserialize LandDataObject as JSON serialized LandBase object.</summary>
    public static DataObjects.Land Deserialize(string json) {
        // Null or empty input returns null without parsing or logging.
        if (string.IsNullOrEmpty(json))
            return null;
        try {
            using (var document = JsonDocument.Parse(json)) {
                var root = document.RootElement;

                // Id is not read from the JSON; the abbreviation is read from the key spelled
                // "AbkuerzungIso2", not from the column name.
                return new DataObjects.Land() {
                    Loid = root.GetGuidValue("Loid"), 
                    CreatedOn = root.GetInstantValue("CreatedOn"), 
                    UpdatedOn = root.GetInstantValue("UpdatedOn"), 
                    SortKey = root.GetIntegerValue("SortKey"), 
                    Name = root.GetStringValue("Name"), 
                    AbkürzungIso2 = root.GetStringValue("AbkuerzungIso2")
                    } ; 
                }
            }
        catch (Exception e) {
            // Any parse or conversion error is logged with the full input and turned into a null
            // result, so callers cannot tell bad JSON from empty input.
            Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
            }
        }



    public override string EntityName {
        get => "Land";
        }


    public override string EntityTechnicalName {
        get => "Land";
        }


    public override bool IsModelData {
        get => false;
        }


    public static string GetColumnNamesAsString(string prefix) {
        // With prefix "x" each column becomes "x.[Id]", "x.[Loid]" and so on, joined by
        // ToCommaSeparatedString.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }



    public static Land NewObject() {
        // Creation is done by the generic framework method; the result is cast to Land.
        return (Land)Charis.Objects.Abstract.Object.NewObject<Land>();
        }


    // 	key and Id pairs to fill foreign key assiciation list fields
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
        // A target that is not a framework object, or is null, gives a null targetId.
        var targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
        // Without an attribute name every Land is listed; otherwise only those whose given column
        // equals the target's Id.
        var allObjects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : Land.ObjectsByValue(inverseAttributeName, targetId);
        // Objects without an Id are skipped, and a null Id maps to 0. Each key is the display text
        // followed by the technical Id text, for example "Name 12" for an object named "Name"
        // whose technical Id text is "12"; ToDictionary throws if two keys are equal.
        return allObjects
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id??0);
        }



    /// <summary>Get all Land objects.</summary>
    public static new IList<Land> AllObjects(DatabaseSettings settings = null) {
        return Charis.Objects.Abstract.Object.AllObjects<Land>(settings);
        }


    // Get all objects that match a where statement in the database
    public static IList<Land> AllObjects(
            string additionalJoins, 
            string additionalConditions, 
            DateTime? knownUpTo, 
            int? knownUpToId) {
        // Returns at most ten rows ordered by UpdatedOn, then Id, so rows with equal UpdatedOn
        // keep a fixed order. The joins and conditions are inserted into the SQL text as given,
        // and the "1=1" lets each added condition start with "and".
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
        // Uses the generic overload without settings, so the query runs with its default database
        // settings.
        return Charis.Objects.Abstract.Object.ObjectsUsingSql<Land>(sql);
        }


    /// <summary>Get one Land by its Id.</summary>  
    public static Land ObjectById(int? id, DatabaseSettings settings = null) {
        return Charis.Objects.Abstract.Object.ObjectById<Land>(id, settings);
        }


    /// <summary>Get one Land by its Loid.</summary>        
    public static new Land ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
        return Charis.Objects.Abstract.Object.ObjectByLoid<Land>(loid, settings);
        }


    /// <summary>Get the own LandBase.</summary>
    public static Land OwnObject() {
        return Charis.Objects.Abstract.Object.OwnObject<Land>();
        }


    /// <summary>Get all LandBase by bool value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, bool? value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Get all LandBase by Guid value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, Guid? value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Get all LandBase by DateTime value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, DateTime? value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Get all LandBase by int value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, int? value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Get all LandBase by decimal value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, decimal? value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Get all LandBase by string value.</summary>
    public static new IList<Land> ObjectsByValue(string columnName, string value) {
        return Charis.Objects.Abstract.Object.ObjectsByValue<Land>(columnName, value);
        }

    /// <summary>Create all Land objects by sql.</summary>
    public static new IList<Land> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
        return Charis.Objects.Abstract.Object.ObjectsUsingSql<Land>(sql, settings);
        }



    public static string BuildSelectStatementUsingLike(string columnName, object value) {
        return BuildSelectStatement(
            typeof(Land),
            new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        }


    public static string BuildSelectStatement(string columnName, object value) {
        return BuildSelectStatement(
            typeof(Land),
            new Charis.Objects.SqlHelper.EqualCondition(
                new Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }


    public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition) {
        return BuildSelectStatement(typeof(Land), condition);
        }


    public static string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            Charis.Objects.SqlHelper.OrderByColumn orderByColumns) {
        return BuildSelectStatement(typeof(Land), condition, orderByColumns);
        }


    public static string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition, 
            Charis.Objects.SqlHelper.OrderByColumn orderByColumns, 
            string name) {
        // A single order column is wrapped in a one-item array, and null is passed on as null so
        // no ordering is added here.
        return BuildSelectStatement(
                typeof(Land), 
                condition, 
                orderByColumns == null ? null : new[] { orderByColumns }, 
                name);
        }


    public static string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns) {
        return BuildSelectStatement(typeof(Land), condition, orderByColumns);
        }

    public static string BuildSelectStatement(
            Charis.Objects.SqlHelper.SqlCondition condition,
            IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns,
            string tableNameInSql) {
        return BuildSelectStatement(typeof(Land), condition, orderByColumns, tableNameInSql);
        }

    }
}
