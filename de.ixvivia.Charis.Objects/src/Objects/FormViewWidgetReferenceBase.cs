/*
 * Maps FormViewWidgetReference rows, each holding a SortKey and two by-id references
 * (ParameterForMoveWidgets and FormViewWidget), to and from the database, XML, JSON and data
 * objects. Both references live in ReferenceByIdValue holders made in the constructor. The
 * properties, the amendment checks, reinit, loading from persistent values and the update SQL all
 * go through these holders. Loading from XML or from a data object runs inside quiet or batch mode
 * and finds referenced objects by Loid. The static members wrap the generic Abstract.Object
 * queries and select builders for this type.
 */
namespace de.ixvivia.Charis.Objects.Objects;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using DataObject = de.ixvivia.Charis.Objects.DataObjects.FormViewWidgetReference;

public abstract class FormViewWidgetReferenceBase: Abstract.Object
{
    public override string DbTableName
    {
        get
        {
            return "FormViewWidgetReference";
        }
    }


    /// <summary>
    /// The count covers only this object, since the class has no compositions
    /// (CompositionPropertyNames is empty). It is therefore always 1.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var count = 1;

        return count;
    }

    public virtual void DeepCopyFrom(FormViewWidgetReference? source, ProgressObserver? progressObserver = null)
    {
        // Progress is reported before anything is copied. A null source still counts one step and
        // passes null as the message.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
    
        {
            // The copy shares the same FormViewWidget instance with the source rather than cloning
            // it. ParameterForMoveWidgets is not copied and keeps its current value. A null source
            // sets FormViewWidget to null.
            this.FormViewWidget = source?.FormViewWidget;
        }
        finally
        {
            StopQuietMode();
        }

    }


    /// <summary>
    /// Reads every property once inside quiet mode. It then logs how long the load took, counting
    /// from loadStart.
    /// </summary>
    public override void DeepLoad()
    {

        DateTime loadStart = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try {

            // Each line reads a property, which runs that property's getter. Every branch only
            // calls doNothing, so the null test does not change what happens next.
            if (Id == null) { doNothing(); }
            if (Loid == null) { doNothing(); }
            if (CreatedOn == null) { doNothing(); }
            if (UpdatedOn == null) { doNothing(); }
            if (SortKey == null) { doNothing(); }
            if (ParameterForMoveWidgets == null) { doNothing(); }
            if (FormViewWidget == null) { doNothing(); }
        }
        finally {
            StopQuietMode();
            // Logging sits in finally, so a load that throws still has its duration written.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method != null)
            {
                Conf.Tracing.Log.LogDuration(method, loadStart, ToString());
            }
        }

    }

    protected FormViewWidgetReferenceBase()
    {
        // Both holders must exist before any property or persistence method runs, because every
        // one of those dereferences them. The name strings match the column names that are used in
        // the update SQL.
        v_ParameterForMoveWidgets = new ReferenceByIdValue<ParameterForMoveWidgets?>(this, "ParameterForMoveWidgets");
        v_FormViewWidget = new ReferenceByIdValue<FormViewWidget?>(this, "FormViewWidget");
    }
    
    

    // reference ParameterForMoveWidgets
    public ParameterForMoveWidgets? ParameterForMoveWidgets
    {
        get
        {
            return v_ParameterForMoveWidgets._Value;
        }

        set
        {
            // The value is assigned only when it differs by Equals. Setting the same object again,
            // or null over null, leaves the holder untouched.
            if (!Equals(v_ParameterForMoveWidgets._Value, value))
            {
                v_ParameterForMoveWidgets._Value = value;
            }
        }
    }

    public ReferenceByIdValue<ParameterForMoveWidgets?> v_ParameterForMoveWidgets
    {
        get;
    }

    // reference FormViewWidget
    public FormViewWidget? FormViewWidget
    {
        get
        {
            return v_FormViewWidget._Value;
        }

        set
        {
            if (!Equals(v_FormViewWidget._Value, value))
            {
                v_FormViewWidget._Value = value;
            }
        }
    }

    public ReferenceByIdValue<FormViewWidget?> v_FormViewWidget
    {
        get;
    }

    public override void OnAmended()
    {
        base.OnAmended();

        

        // Amendment is passed on only to ParameterForMoveWidgets. FormViewWidget is not notified.
        ParameterForMoveWidgets?.OnAmended();
        
    }

    public override bool IsAmended()
    {
        
        // Returns true at the first source of change it finds: the base first, then each holder in
        // turn.
        if (base.IsAmended())
        {
            return true;
        }

        if (v_ParameterForMoveWidgets.IsAmended())
        {
            return true;
        }
        
        if (v_FormViewWidget.IsAmended())
        {
            return true;
        }
        
        return false;
        
    }

    public override void ReinitValues()
    {
        base.ReinitValues();

        // Both holders are reinitialised after the base values, so no reference keeps state from
        // before the reinit.
        v_ParameterForMoveWidgets.Reinit();
        v_FormViewWidget.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        
        
    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
        
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        
        
        
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();

        // Only the ParameterForMoveWidgets reference is refreshed, and only when it is set.
        ParameterForMoveWidgets?.Refresh();
        
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        
        // A key missing from the dictionary leaves that reference as it is. This way a partial row
        // updates only the columns it contains.
        if (value.ContainsKey("ParameterForMoveWidgets"))
        {
            v_ParameterForMoveWidgets.AssignValueQuietly(value["ParameterForMoveWidgets"], "ParameterForMoveWidgets");
        }
        
        if (value.ContainsKey("FormViewWidget"))
        {
            v_FormViewWidget.AssignValueQuietly(value["FormViewWidget"], "FormViewWidget");
        }
        
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

        // These names must stay in step with the parameters added in AddUpdateCommandParameters.
        // Each assignment needs a parameter of the same name.
        AddUpdateAssignment(assignments, "ParameterForMoveWidgets");
        AddUpdateAssignment(assignments, "FormViewWidget");
        
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        
        // The stored value is the referenced object's Id, not its Loid. The database columns keep
        // ids, while the XML and data objects carry Loids.
        AddDbParameter(parameters, "ParameterForMoveWidgets", v_ParameterForMoveWidgets.Id);
        AddDbParameter(parameters, "FormViewWidget", v_FormViewWidget.Id);
    }

    public override void UpdateFromXml(System.Xml.XmlNode node)
    {

        base.UpdateFromXml(node);
        StartQuietMode();
        try {

            // Child elements with other names are ignored. If a name appears more than once, the
            // later element overwrites the earlier one.
            foreach (System.Xml.XmlNode childNode in node.ChildNodes)
            {

                var innerText = childNode.InnerText;
                var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name) {

	                case "Loid":
	                    // An empty Loid element clears the Loid. The object is written to the
	                    // database at once, before the remaining children are read.
	                    Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                        UpdateObjectInDatabase();
	                    break;

	                case "ParameterForMoveWidgets":
	                    // A missing or empty Loid attribute clears the reference. A Loid that is
	                    // not a valid GUID makes Guid.Parse throw, and that escapes after quiet
	                    // mode has been stopped.
	                    ParameterForMoveWidgets = string.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<ParameterForMoveWidgets>("Loid", Guid.Parse(loidAttribute));
	                    break;

	                case "FormViewWidget":
	                    // Example: if the element has a Loid attribute but no widget with that
	                    // Loid exists, the widget whose DisplayValue equals the element text is
	                    // used. If the attribute is absent, the result is null and no lookup by
	                    // text is made.
	                    FormViewWidget = string.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<FormViewWidget>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormViewWidget>("DisplayValue", innerText);
	                    break;

                }

            }

            // Runs once, after every child has been applied, and while quiet mode is still on.
            ExecuteSubsequentTasks();
            
        }
        finally {
            StopQuietMode();
        }

    }

    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);

        // The references are written after the base elements. UpdateFromXml reads them back by
        // element name, not by position.
        writer.WriteElement("ParameterForMoveWidgets", ParameterForMoveWidgets);
        writer.WriteElement("FormViewWidget", FormViewWidget);
    }

    public DataObject ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {

        // If the form view cannot be found, only the identity, timestamp and SortKey fields are
        // returned.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = ToLightWeightDataObject();
        if (formView == null)
        {
            return result;
        }

        // The attributes of the entity with this fixed Loid are read from the model database. If
        // there are none, the result carries no references.
        var attributes = EntityBase.ObjectByLoid(new Guid("5dd6964b-4860-4460-aca5-cfe9b844cb54"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return result;
        }

        // Each reference Loid is filled in only when the form view needs data for the attribute
        // that has the matching fixed Loid. Otherwise that field stays unset.
        if (
            formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a7d7d64d-57e6-44ec-9ba7-c3fb2d1a1797"))))
            )
        {
            result.ParameterForMoveWidgets = this.ParameterForMoveWidgets?.Loid;
        }

        if (
            formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a00155e5-a51e-4399-b236-dbeb80c9b4eb"))))
            )
        {
            result.FormViewWidget = this.FormViewWidget?.Loid;
        }

        return result;

    }

    /// <summary>
    /// Works the same way as ToLightWeightDataObjectForFormView, but decides through the table
    /// view's NeedsDataFor.
    /// </summary>
    public DataObject ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {

        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = ToLightWeightDataObject();
        if (tableView == null)
        {
            return result;
        }

        var attributes = EntityBase.ObjectByLoid(new Guid("5dd6964b-4860-4460-aca5-cfe9b844cb54"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return result;
        }

        if (
            tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a7d7d64d-57e6-44ec-9ba7-c3fb2d1a1797"))))
            )
        {
            result.ParameterForMoveWidgets = this.ParameterForMoveWidgets?.Loid;
        }

        if (
            tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a00155e5-a51e-4399-b236-dbeb80c9b4eb"))))
            )
        {
            result.FormViewWidget = this.FormViewWidget?.Loid;
        }

        return result;

    }

    public DataObject ToLightWeightDataObject()
    {
        // The reference fields are left unset. The view-specific methods add them only where a
        // view needs them.
        var result = new DataObject {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };

        return result;
    }
    
    public DataObject ToDataObject()
    {
        // A reference that is not set becomes a null Loid.
        var result = new DataObject {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            ParameterForMoveWidgets = this.ParameterForMoveWidgets?.Loid,
            FormViewWidget = this.FormViewWidget?.Loid
        };

        return result;
    }
    
    public void UpdateFromDataObject(DataObject from)
    {
        StartBatchMode();
        try {

            // A null field in the data object keeps the current value instead of clearing it.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            
            // The references are replaced by whatever the Loid lookup yields, with no ?? fallback.
            // Id and SortKey are not taken from the data object.
            ParameterForMoveWidgets = ObjectByLoid<ParameterForMoveWidgets>(from.ParameterForMoveWidgets);
            FormViewWidget = ObjectByLoid<FormViewWidget>(from.FormViewWidget);
        }
        finally {
            StopBatchMode();
        }
    }

    public static DataObject? Deserialize(String? json)
    {
        // Null or empty input returns null without trying to parse.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            // The using declaration disposes the parsed document when the method returns.
            using var document = System.Text.Json.JsonDocument.Parse(json);
            var root = document.RootElement;

            // The JSON keys for the references carry a Loid suffix, for example
            // "FormViewWidgetLoid". Id is not read from the JSON.
            return new DataObject {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                ParameterForMoveWidgets = root.GetGuidValue("ParameterForMoveWidgetsLoid"),
                FormViewWidget = root.GetGuidValue("FormViewWidgetLoid")
            };

        }
        catch (Exception e)
        {
            // Any failure, whether in parsing or in reading values, is logged together with the
            // raw JSON, and null is returned.
            Conf.Tracing.Log.Error(e, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }
    

    public override string EntityName
    {
        get
        {
            return "form view widget reference";
        }
    }

    public override string EntityTechnicalName
    {
        get
        {
            return "FormViewWidgetReference";
        }
    }

    public override bool IsModelData
    {
        get
        {
            return false;
        }
    }

    // columns of this class mapping to underlying database table

    public static readonly string TableName = "FormViewWidgetReference";

    public static readonly string[] ColumnNames = [
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ParameterForMoveWidgets", "FormViewWidget"
    ];

    public static string GetColumnNamesAsString(string prefix)
    {
        // Each name is written as prefix.[name]. For example, the prefix "x" gives x.[Id],
        // x.[Loid] and so on, joined by ToCommaSeparatedString.
        return ColumnNames.Select((name) => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Holds the same columns in the same order as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames = [
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ParameterForMoveWidgets", "FormViewWidget"
    ];

    public static readonly string[] CompositionPropertyNames = [
        
    ];

    public static readonly string IdentifyingAttributeName = "";

    public static FormViewWidgetReference NewObject()
    {
        return Abstract.Object.NewObject<FormViewWidgetReference>();
    }

    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        // A target that is not an Abstract.Object gives a null target id to the lookup.
        var targetObjectId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return
            (
                !string.IsNullOrEmpty(inverseAttributeName)?
                ObjectsByValue<FormViewWidgetReference>(inverseAttributeName, targetObjectId):
                AllObjects<FormViewWidgetReference>()
            )
            .Where(x => x.Id != null)
            .ToDictionary(keySelector: x => $"{x} {x.v_Id.ToTechnicalString()}", elementSelector: x => x.Id!.Value);
    }

    public static IList<FormViewWidgetReference> AllObjects(DatabaseSettings? settings = null)
    {
        return Abstract.Object.AllObjects<FormViewWidgetReference>(settings);
    }

    public static IList<FormViewWidgetReference> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows per call, ordered by UpdatedOn and then Id. Because
        // additionalConditions follows "1=1", it has to begin with a connective such as "and".
        var sql = @$"select top 10
    {FormViewWidgetReference.GetColumnNamesAsString("x")} 
from 
    {FormViewWidgetReference.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";

        return Abstract.Object.ObjectsUsingSql<FormViewWidgetReference>(sql);
    }


    public static FormViewWidgetReference? ObjectById(int? id, DatabaseSettings? settings = null)
    {
        return Abstract.Object.ObjectById<FormViewWidgetReference>(id, settings);
    }

    public static FormViewWidgetReference? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
    {
        return Abstract.Object.ObjectByLoid<FormViewWidgetReference>(loid, settings);
    }

    public static FormViewWidgetReference? OwnObject()
    {
        return Abstract.Object.OwnObject<FormViewWidgetReference>();
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, bool? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, Guid? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, DateTime? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, int? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, decimal? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsByValue(string columnName, string? value)
    {
        return Abstract.Object.ObjectsByValue<FormViewWidgetReference>(columnName, value);
    }

    public static IList<FormViewWidgetReference> ObjectsUsingSql(String sql, DatabaseSettings? settings = null)
    {
        return Abstract.Object.ObjectsUsingSql<FormViewWidgetReference>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object? value)
    {

        // A value that is not a string becomes null through the "as string" cast.
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), new LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object? value)
    {

        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), condition, (OrderByColumn?)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
    {
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), condition, orderByColumns, (string?)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
    {
        // A single order column is wrapped in a one-element list. A null order column stays null.
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), condition, orderByColumns == null ? null : [orderByColumns], name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
    {
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), condition, orderByColumns, (string?)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
    {
        return Abstract.Object.BuildSelectStatement(typeof(FormViewWidgetReference), condition, orderByColumns, tableNameInSql, false);
    }

}
