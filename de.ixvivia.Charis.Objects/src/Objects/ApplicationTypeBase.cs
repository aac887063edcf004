/*
 * Maps the application type entity to its database table, to XML and to lightweight data objects.
 * It adds the three values Name, TechnicalName and TemplateProjectGuid to the base object. Each
 * value lives in a holder object created in the constructor, and the public properties only read
 * and write through it. The same column names appear in UpdateObjectFromPersistentValues,
 * AddUpdateAssignments, AddUpdateCommandParameters, UpdateFromXml, WriteXml and ColumnNames, so
 * adding a column means touching each of them. Static members are typed shortcuts to the generic
 * lookup and SQL-building methods of the base class.
 */
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.Objects;
public abstract class ApplicationTypeBase: de.ixvivia.Charis.Objects.Abstract.Object
{
    public override string DbTableName => "ApplicationType";
    /// <summary>
    /// Falls back to the base text when Name is null, so objects without a name still print
    /// something.
    /// </summary>
    public override string ToString()
    {
        if (this.Name != null)
        {
            return this.Name.ToString();
        }
        else
        {
            return base.ToString();
        }
    }
    /// <summary>
    /// Counts just this object; CompositionPropertyNames is empty, so there are no composed
    /// children to add.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }
    /// <summary>
    /// Ticks the observer before copying, so the message shows the source being copied; a null
    /// observer is skipped.
    /// </summary>
    public virtual void DeepCopyFrom(de.ixvivia.Charis.Objects.Objects.ApplicationType source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        // Base values are copied first, then this type's three values.
        base.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);
        StartQuietMode();
        // Because of the null-conditional reads, a null source sets all three values to null here.
        try
        {
            this.Name = source?.Name;
            this.TechnicalName = source?.TechnicalName;
            this.TemplateProjectGuid = source?.TemplateProjectGuid;
        }
        finally
        {
            // Runs in finally so an exception during the assignments cannot leave the object in
            // quiet mode.
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        var methodStart = DateTime.Now;
        // call the DeepLoad method of the super class, to preload
        //  - attributes/properties
        //  - compositions
        // behavior added in default part of this class, but not further up in the superclass can not be loaded this way
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each check reads the value through its getter; the result of the comparison is
            // thrown away, so only the read matters.
            if (this.Id == null) doNothing();
            if (this.Loid == null) doNothing();
            if (this.CreatedOn == null) doNothing();
            if (this.UpdatedOn == null) doNothing();
            if (this.SortKey == null) doNothing();
            if (this.Name == null) doNothing();
            if (this.TechnicalName == null) doNothing();
            if (this.TemplateProjectGuid == null) doNothing();
        }
        finally
        {
            // The duration is logged in finally, so it is written even when loading throws.
            StopQuietMode();
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method != null) Log.LogDuration(method, methodStart, this.ToString());
        }
    }
    protected ApplicationTypeBase() : base()
    {
        // Each holder gets this object as owner and its column name, which the persistence methods
        // below use as the key.
        v_Name = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Name", false);
        v_TechnicalName = new de.ixvivia.Charis.Objects.Values.StringValue(this, "TechnicalName", false);
        v_TemplateProjectGuid = new de.ixvivia.Charis.Objects.Values.GuidValue(this, "TemplateProjectGuid", false);
    }
    // Value "Name"
    public string Name
    {
        get
        {
            return v_Name._Value;
        }
        set
        {
            v_Name._Value = value;
        }
    }
    /// <summary>
    /// Get-only and set once in the constructor, so the holder is never null after construction.
    /// </summary>
    public de.ixvivia.Charis.Objects.Values.StringValue v_Name { get; }
    // Value "TechnicalName"
    public string TechnicalName
    {
        get
        {
            return v_TechnicalName._Value;
        }
        set
        {
            v_TechnicalName._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_TechnicalName { get; }
    // Value "TemplateProjectGuid"
    public System.Guid? TemplateProjectGuid
    {
        get
        {
            return v_TemplateProjectGuid._Value;
        }
        set
        {
            v_TemplateProjectGuid._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.GuidValue v_TemplateProjectGuid { get; }
    public override void OnAmended()
    {
        base.OnAmended();
    }
    /// <summary>
    /// Checks the base values first and stops at the first changed value holder.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
        {
            return true;
        }
        if (this.v_Name.IsAmended()) return true;
        if (this.v_TechnicalName.IsAmended()) return true;
        if (this.v_TemplateProjectGuid.IsAmended()) return true;
        return false;
    }
    /// <summary>
    /// Base values are reset before this type's own holders.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Name.Reinit();
        v_TechnicalName.Reinit();
        v_TemplateProjectGuid.Reinit();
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
    }
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value: value);
        // A missing key leaves that value as it was rather than clearing it.
        if (value.ContainsKey("Name"))
        {
            // Quiet assignment is used for values coming from storage.
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        if (value.ContainsKey("TechnicalName"))
        {
            v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        }
        if (value.ContainsKey("TemplateProjectGuid"))
        {
            v_TemplateProjectGuid.AssignValueQuietly(value["TemplateProjectGuid"], "TemplateProjectGuid");
        }
    }
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments: assignments);
        // The column order here must match the parameters added in AddUpdateCommandParameters.
        AddUpdateAssignment(assignments: assignments, columnName: "Name");
        AddUpdateAssignment(assignments: assignments, columnName: "TechnicalName");
        AddUpdateAssignment(assignments: assignments, columnName: "TemplateProjectGuid");
    }
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters: parameters);
        // Each parameter is named by the same column as its assignment, and the value is read from
        // the property at call time.
        AddDbParameter(parameters: parameters, columnName: "Name", value: this.Name);
        AddDbParameter(parameters: parameters, columnName: "TechnicalName", value: this.TechnicalName);
        AddDbParameter(parameters: parameters, columnName: "TemplateProjectGuid", value: this.TemplateProjectGuid);
    }
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node: node);
        StartQuietMode();
        try
        {
            // Child elements with names not handled below are ignored.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var nodeName = childNode.Name;
                var attributeValue = childNode.InnerText;
                switch (nodeName)
                {
                    // An empty element clears the Loid; text that is not a valid GUID makes the
                    // Guid constructor throw a FormatException.
                    case "Loid":
                        Loid = string.IsNullOrEmpty(attributeValue) ? null : new Guid(attributeValue);
                        // Unlike the other cases, this writes to the database at once, right after
                        // the Loid is set.
                        UpdateObjectInDatabase(); // keep original value
                        break;
                    case "Name":
                        // InnerText of an empty element is an empty string, so Name becomes ""
                        // rather than null.
                        this.Name = attributeValue;
                        break;
                    case "TechnicalName":
                        this.TechnicalName = attributeValue;
                        break;
                    case "TemplateProjectGuid":
                        // Empty text maps to null; any other text must parse as a GUID or a
                        // FormatException is thrown.
                        this.TemplateProjectGuid = string.IsNullOrEmpty(attributeValue) ? null : new Guid(attributeValue);
                        break;
                }
            }
            // Runs once, after every child element has been applied.
            this.ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer: writer);
        // Element names match the cases in UpdateFromXml, so written XML can be read back.
        writer.WriteElement("Name", this.Name);
        writer.WriteElement("TechnicalName", this.TechnicalName);
        writer.WriteElement("TemplateProjectGuid", this.TemplateProjectGuid);
    }
    public Charis.Objects.DataObjects.ApplicationType ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The view is looked up in the model database on each call.
        var formView = Objects.FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new Charis.Objects.DataObjects.ApplicationType { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
        // Without a view, only the base fields are filled and the three values stay unset.
        if (formView == null) return dataObject;
        // Fetches the model entity whose attribute list decides which values this view needs.
        var modelApplicationTypeEntity = Objects.Entity.ObjectByLoid(new Guid("8f6292b6-bb1e-4597-84ac-243e42ead032"), DatabaseSettings.ModelDatabase);
        var applicationTypeAttributes = modelApplicationTypeEntity?.Attributes;
        // With no attributes to test, again only the base fields are returned.
        if(applicationTypeAttributes == null || !applicationTypeAttributes.Any()) return dataObject;
        // Each value is copied only when the view reports that it needs the attribute found by
        // this fixed LOID.
        if(formView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("89224217-ef5a-43be-b6ec-30179b0bc700"))))
            dataObject.Name = this.Name;
        if(formView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("77c96b71-099a-426c-b646-4a0aa8fb80e4"))))
            dataObject.TechnicalName = this.TechnicalName;
        if(formView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("ca855e18-04bf-4e9f-8aa5-5fd65fb72d6b"))))
            dataObject.TemplateProjectGuid = this.TemplateProjectGuid;
        return dataObject;
    }
    public Charis.Objects.DataObjects.ApplicationType ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = Objects.TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new Charis.Objects.DataObjects.ApplicationType { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
        // Without a table view, only the base fields are filled.
        if (tableView == null) return dataObject;
        var modelApplicationTypeEntity = Objects.Entity.ObjectByLoid(new Guid("8f6292b6-bb1e-4597-84ac-243e42ead032"), DatabaseSettings.ModelDatabase);
        var applicationTypeAttributes = modelApplicationTypeEntity?.Attributes;
        // Same attribute gating as the form view variant, applied to the table view.
        if(applicationTypeAttributes == null || !applicationTypeAttributes.Any()) return dataObject;
        if(tableView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("89224217-ef5a-43be-b6ec-30179b0bc700"))))
            dataObject.Name = this.Name;
        if(tableView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("77c96b71-099a-426c-b646-4a0aa8fb80e4"))))
            dataObject.TechnicalName = this.TechnicalName;
        if(tableView.NeedsDataFor(applicationTypeAttributes.FirstOrDefault(x => x.Loid == new Guid("ca855e18-04bf-4e9f-8aa5-5fd65fb72d6b"))))
            dataObject.TemplateProjectGuid = this.TemplateProjectGuid;
        return dataObject;
    }
    public Charis.Objects.DataObjects.ApplicationType ToLightWeightDataObject()
    {
        // Besides the base fields, only Name is copied; TechnicalName and TemplateProjectGuid stay
        // unset.
        var dataObject = new Charis.Objects.DataObjects.ApplicationType { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
        dataObject.Name = this.Name;
        return dataObject;
    }
    public Charis.Objects.DataObjects.ApplicationType ToDataObject()
    {
        // Full copy of every column, unlike the lightweight variants.
        var dataObject = new Charis.Objects.DataObjects.ApplicationType { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
        dataObject.Name = this.Name;
        dataObject.TechnicalName = this.TechnicalName;
        dataObject.TemplateProjectGuid = this.TemplateProjectGuid;
        return dataObject;
    }
    public void UpdateFromDataObject(Charis.Objects.DataObjects.ApplicationType from)
    {
        // Batch mode wraps all assignments and is ended in finally even if one of them throws.
        this.StartBatchMode();
        try
        {
            // Null Loid and timestamps in the source keep the current values; Id and SortKey are
            // never taken from the source.
            this.Loid = from.Loid ?? this.Loid;
            this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
            this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;

            // A null source object throws before this point, at the Loid read.
            this.Name = from.Name;  // not only if has value, to be able to reset to null
            this.TechnicalName = from.TechnicalName;  // not only if has value, to be able to reset to null
            this.TemplateProjectGuid = from.TemplateProjectGuid;  // not only if has value, to be able to reset to null
        }
        finally
        {
            this.StopBatchMode();
        }
    }
    public static Charis.Objects.DataObjects.ApplicationType Deserialize(string json)
    {
        // Null or empty input returns null without parsing.
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            using (var doc = System.Text.Json.JsonDocument.Parse(json))
            {
                var element = doc.RootElement;

                // Id is not read from the JSON, so the result always has no Id.
                return new Charis.Objects.DataObjects.ApplicationType {
                    Loid = element.GetGuidValue("Loid"),
                    CreatedOn = element.GetInstantValue("CreatedOn"),
                    UpdatedOn = element.GetInstantValue("UpdatedOn"),
                    SortKey = element.GetIntegerValue("SortKey"),
                    Name = element.GetStringValue("Name"),
                    TechnicalName = element.GetStringValue("TechnicalName"),
                    TemplateProjectGuid = element.GetGuidValue("TemplateProjectGuid")
                };
            }   
        }
        catch (Exception ex)
        {
            // Any parse or conversion error is logged together with the input text, and null is
            // returned instead of throwing.
            Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }      
    }

	/// <summary>
	/// Returns the object 'Windows Forms' used to identify a 'Windows Forms' application
    /// has LOID 01c845cd-a406-47c5-bf75-76fbf4f11c98
	/// </summary>
	public static de.ixvivia.Charis.Objects.Objects.ApplicationType WindowsForms
	{
		get {
			// Every access runs a new lookup in the model database; nothing is cached here.
			return de.ixvivia.Charis.Objects.Objects.ApplicationType.ObjectByLoid(new System.Guid("01c845cd-a406-47c5-bf75-76fbf4f11c98"), DatabaseSettings.ModelDatabase);
		}
	}
	/// <summary>
	/// Returns the object 'Blazor Web App' used to identify a 'Blazor Web Application' application
    /// has LOID e7e65671-1ac3-4e38-909d-7102759d72bc
	/// </summary>
	public static de.ixvivia.Charis.Objects.Objects.ApplicationType BlazorWebApp
	{
		get {
			return de.ixvivia.Charis.Objects.Objects.ApplicationType.ObjectByLoid(new System.Guid("e7e65671-1ac3-4e38-909d-7102759d72bc"), DatabaseSettings.ModelDatabase);
		}
	}
	/// <summary>
	/// Returns the object 'Web API' used to identify a 'ASP .NET Core Web API' application
    /// has LOID 2826eff3-7041-44e0-9b0d-0f30a884ea3d
	/// </summary>
	public static de.ixvivia.Charis.Objects.Objects.ApplicationType WebAPI
	{
		get {
			return de.ixvivia.Charis.Objects.Objects.ApplicationType.ObjectByLoid(new System.Guid("2826eff3-7041-44e0-9b0d-0f30a884ea3d"), DatabaseSettings.ModelDatabase);
		}
	}
	/// <summary>
	/// Returns the object 'Flutter App' used to identify a 'Flutter App' application type.
    /// has LOID 02e5ae39-6c99-411c-867b-f53f9160f17c
	/// </summary>
	public static de.ixvivia.Charis.Objects.Objects.ApplicationType FlutterApp
	{
		get {
			return de.ixvivia.Charis.Objects.Objects.ApplicationType.ObjectByLoid(new System.Guid("02e5ae39-6c99-411c-867b-f53f9160f17c"), DatabaseSettings.ModelDatabase);
		}
	}
    /// <summary>
    /// Same text as DbTableName and EntityTechnicalName.
    /// </summary>
    public static readonly string TableName = "ApplicationType";
    /// <summary>
    /// Read by GetColumnNamesAsString to build the select list; the list holds eight entries,
    /// identical to AllColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "TemplateProjectGuid"};
    public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "TemplateProjectGuid"};
    /// <summary>
    /// Empty, which is why GetCompositionObjectsCount counts only the object itself.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[0];
    /// <summary>
    /// Name is also what ToString returns when it is set.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";

    public override string EntityName
    {
        get
        {
            return "application type";
        }
    }

    public override string EntityTechnicalName
    {
        get
        {
            return "ApplicationType";
        }
    }

    public override bool IsModelData
    {
        get
        {
            return true;
        }
    }

    public static string GetColumnNamesAsString(string prefix)
    {
        // With prefix "x", each column becomes x.[Id], x.[Loid] and so on, joined by
        // ToCommaSeparatedString.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Charis.Objects.Objects.ApplicationType NewObject()
    {
        return NewObject<ApplicationType>();
    }

    /// <summary>
    /// Returns a Dictionary using the text <see cref="Charis.Objects.Abstract.Object.Technical"/> as key and
    /// the <see cref="Id"/> as value.
    /// If <paramref name="inverseAttributeName"/> is specified, then only those objects are returned
    /// that have the objecte given by inverseAttributeTarget assigned.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        // A target that is not an Abstract.Object gives a null Id, so the filter compares the
        // column with null.
        var inverseAttributeTargetObject = inverseAttributeTarget as Abstract.Object;
        var inverseAttributeTargetId = inverseAttributeTargetObject?.Id;
        // Without an attribute name, every object is used and the target is ignored.
        return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<ApplicationType>()
                : ObjectsByValue<ApplicationType>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id != null)
            .ToDictionary(x => x.ToString() + " " + x.v_Id.ToTechnicalString() /* Technical */, x => x.Id.GetValueOrDefault());
    }

	public static IList<Charis.Objects.Objects.ApplicationType> AllObjects(Conf.DatabaseSettings? settings = null)
	{
		return AllObjects<Charis.Objects.Objects.ApplicationType>(settings);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> AllObjects(string? additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
	{
		// Returns at most ten rows per call, ordered by UpdatedOn and then Id, so the order is
		// stable even when timestamps are equal.
		return ObjectsUsingSql<Charis.Objects.Objects.ApplicationType>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.{nameof(Abstract.Object.UpdatedOn)} asc,
    x.{nameof(Abstract.Object.Id)} asc");
	}
	public static Charis.Objects.Objects.ApplicationType ObjectById(int? id, Conf.DatabaseSettings? settings = null)
	{
		return ObjectById<Charis.Objects.Objects.ApplicationType>(id, settings);
	}
	public static Charis.Objects.Objects.ApplicationType ObjectByLoid(System.Guid? loid, Conf.DatabaseSettings? settings = null)
	{
		return ObjectByLoid<Charis.Objects.Objects.ApplicationType>(loid, settings);
	}
	public static Charis.Objects.Objects.ApplicationType? OwnObject()
	{
		return OwnObject<Charis.Objects.Objects.ApplicationType>();
	}
	/// <summary>
	/// The typed overloads let the call bind to the generic overload for that value type.
	/// </summary>
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsByValue(string columnName, string value)
	{
		return ObjectsByValue<Charis.Objects.Objects.ApplicationType>(columnName, value);
	}
	public static IList<Charis.Objects.Objects.ApplicationType> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
	{
		return ObjectsUsingSql<Charis.Objects.Objects.ApplicationType>(sql, settings);
	}
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes null through the "as" cast.
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: new LikeCondition(
                columnName: columnName,
                value: value as string));
    }
    public static string BuildSelectStatement(string columnName, object value)
    {
        // Builds an equality test on one column; the value is passed on untyped.
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: new EqualCondition(
                new EqualColumn(columnName: columnName),
                value: value));
    }
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
    {
        // Forwards with no ordering.
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: condition,
            orderByColumns: null);
    }
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn? orderByColumns)
    {
        // Forwards with no explicit table name.
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: condition,
            orderByColumns: orderByColumns,
            tableNameInSql: null);
    }
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn? orderByColumns, string? name)
    {
        // Wraps a single order column into a one-element array; null stays null, meaning no
        // ordering.
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: condition,
            orderByColumns: orderByColumns == null ? null : new de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn[] {orderByColumns},
            tableNameInSql: name);
    }
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn>? orderByColumns)
    {
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: condition,
            orderByColumns: orderByColumns);
    }
    public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn>? orderByColumns, string? tableNameInSql)
    {
        return BuildSelectStatement(
            typeof(Objects.ApplicationType),
            condition: condition,
            orderByColumns: orderByColumns,
            tableNameInSql: tableNameInSql);
    }
}
