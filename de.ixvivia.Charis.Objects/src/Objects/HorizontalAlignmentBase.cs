/*
 * Adds the single value Name to the horizontal alignment model entity, on top of the shared
 * columns Id, Loid, CreatedOn, UpdatedOn and SortKey that the base class handles. Name lives in a
 * StringValue holder created in the constructor. Database load, update SQL, XML, JSON, deep copy
 * and data-object conversion each let the base run first and then handle Name. Bulk writes are
 * wrapped in quiet-mode or batch-mode pairs whose stop call sits in a finally block. Static
 * members fetch instances from the model database by id, Loid, column value or SQL, including
 * three named instances at fixed Loids.
 */
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class HorizontalAlignmentBase : Abstract.Object
{
	#region Properties

	/// <summary>
	/// Matches the static TableName, so instance-level and static queries address the same table.
	/// </summary>
	public override string DbTableName
	{
		get
		{
			return "HorizontalAlignment";
		}
	}

	#endregion

    /// <summary>
    /// Falls back to the base text only when Name is null; an empty Name yields an empty string,
    /// not the base text.
    /// </summary>
    public override string ToString()
    {
        if (Name != null)
        {
            return Name.ToString();
        }
        return base.ToString();
    }

    /// <summary>
    /// Returns 1 whatever the object's state, which fits the empty CompositionPropertyNames list.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

	/// <summary>
	/// Reports progress with the source's text before anything is copied; with a null source the
	/// null-conditional gives a null Name here.
	/// </summary>
	public virtual void DeepCopyFrom(HorizontalAlignment source, ProgressObserver progressObserver = null)
	{
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
		base.DeepCopyFrom(source);
		// Name is assigned inside quiet mode, and the finally block ends quiet mode even if the
		// assignment throws.
		StartQuietMode();
		try
		{
			Name = source?.Name;
		}
		finally
		{
			StopQuietMode();
		}
	}

	public override void DeepLoad()
	{
		// The start time is taken before base.DeepLoad so the logged duration in the finally block
		// covers the base load as well.
		DateTime start = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{
			if (!Id.HasValue)
			{
				doNothing();
			}
			if (!Loid.HasValue)
			{
				doNothing();
			}
			if (!CreatedOn.HasValue)
			{
				doNothing();
			}
			if (!UpdatedOn.HasValue)
			{
				doNothing();
			}
			if (!SortKey.HasValue)
			{
				doNothing();
			}
			if (Name == null)
			{
				doNothing();
			}
		}
		finally
		{
			StopQuietMode();
			// Logs even when loading throws, labelled with this object's ToString, so the Name if
			// set.
			Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
		}
	}

	/// <summary>
	/// Must create v_Name before anything touches Name, because the Name property reads and writes
	/// through it.
	/// </summary>
	protected HorizontalAlignmentBase()
	{
		v_Name = new Values.StringValue(this, "Name", false);
	}

	#region Native properties

    /// <summary>
    /// Name has no backing field of its own; all reads and writes go through v_Name, which is what
    /// IsAmended and ReinitValues consult.
    /// </summary>
    public string Name { get { return v_Name._Value; } set { v_Name._Value = value; } }

	#endregion

	#region Value classes

    public Values.StringValue v_Name { get; }

	#endregion

	#region Values

	public override void OnAmended()
	{
		base.OnAmended();
	}

	/// <summary>
	/// True when either the base values or Name changed; Name is only asked when the base reports
	/// no change.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended())
		{
			return true;
		}
		if (v_Name.IsAmended())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Base values are reinitialised first, then Name.
	/// </summary>
	public override void ReinitValues()
	{
		base.ReinitValues();
		v_Name.Reinit();
	}

    #endregion

	#region Operations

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

	#endregion

    #region Database handling

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
		// Name is assigned only when the row dictionary has the key, so a partial row leaves the
		// current Name untouched.
		if (value.ContainsKey("Name"))
		{
			v_Name.AssignValueQuietly(value["Name"], "Name");
		}
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
		// Pairs with the "Name" parameter added in AddUpdateCommandParameters; the two must stay
		// in step or the update command lacks a value.
		AddUpdateAssignment(assignments, "Name");
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Name", Name);
    }

    #endregion

    #region Xml

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Children are matched by element name; unknown elements are skipped and a repeated
            // element overwrites the earlier value.
            foreach (XmlNode child in node.ChildNodes)
            {
                var value = child.InnerText;
                string loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        // Empty or missing text clears Loid; any other text goes through
                        // Guid.Parse, which throws on malformed input and leaves quiet mode via
                        // the finally.
                        Loid = !string.IsNullOrEmpty(value) ? Guid.Parse(value) : null;
                        // The database row is written as soon as Loid is read, before later
                        // elements such as Name are applied.
                        UpdateObjectInDatabase();
                        break;
					case "Name":
						Name = value;
						break;
                }
            }
            // Runs once after every child has been applied, still within quiet mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        // Written after the base elements; UpdateFromXml matches by name, so element order does
        // not affect reading.
        writer.WriteElement("Name", Name);
    }

    /// <summary>
    /// The shared identity and timestamp fields are always copied. Name is added only when the form
    /// view exists, the entity fetched by fixed Loid has attributes, and the view NeedsDataFor the
    /// attribute picked by its Loid. If no attribute matches, FirstOrDefault passes null to
    /// NeedsDataFor.
    /// </summary>
    public DataObjects.HorizontalAlignment ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        FormView formView = FormView.ObjectByLoid(formViewLoid, Conf.DatabaseSettings.ModelDatabase);
        DataObjects.HorizontalAlignment lightWeightDataObject = new DataObjects.HorizontalAlignment()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        if (formView == null)
        {
            return lightWeightDataObject;
        }
        // The null-conditional gives null when the entity is not found, which the next check
        // handles like an empty attribute list.
        var attributes = Entity.ObjectByLoid(new Guid("66a836d8-d75e-438b-9493-5bb46c3164a2"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return lightWeightDataObject;
        }
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d069591f-6bef-44d1-8320-0067010edf45")))))
        {
            lightWeightDataObject.Name = Name;
        }
        return lightWeightDataObject;
    }

    /// <summary>
    /// Same filtering as the form view variant, but the view is looked up as a TableView in the
    /// model database.
    /// </summary>
    public DataObjects.HorizontalAlignment ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        TableView tableView = TableView.ObjectByLoid(tableViewLoid, Conf.DatabaseSettings.ModelDatabase);
        DataObjects.HorizontalAlignment lightWeightDataObject = new DataObjects.HorizontalAlignment()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        if (tableView == null)
        {
            return lightWeightDataObject;
        }
        var attributes = Entity.ObjectByLoid(new Guid("66a836d8-d75e-438b-9493-5bb46c3164a2"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return lightWeightDataObject;
        }
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d069591f-6bef-44d1-8320-0067010edf45")))))
        {
            lightWeightDataObject.Name = Name;
        }
        return lightWeightDataObject;
    }

    #endregion

    #region DataObject

    /// <summary>
    /// Copies all six columns, Name included, without consulting any view.
    /// </summary>
    public DataObjects.HorizontalAlignment ToLightWeightDataObject()
    {
        return new DataObjects.HorizontalAlignment()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Name = Name,
        };
    }

    public DataObjects.HorizontalAlignment ToDataObject()
    {
        return new DataObjects.HorizontalAlignment()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Name = Name,
        };
    }

	public void UpdateFromDataObject(DataObjects.HorizontalAlignment from)
	{
		// Batch mode is ended in the finally block, so an exception during assignment does not
		// leave the object in batch mode.
		StartBatchMode();
		try
		{
			// The ?? keeps the current Loid and dates when the incoming ones are null; Name has no
			// fallback, so a null Name in the data object clears it. Id and SortKey are not taken
			// over.
			Loid = from.Loid ?? Loid;
			CreatedOn = from.CreatedOn ?? CreatedOn;
			UpdatedOn = from.UpdatedOn ?? UpdatedOn;
			Name = from.Name;
		}
		finally
		{
			StopBatchMode();
		}
	}


	/// <summary>
	/// Returns null for null or empty input and for any exception during parsing; Id is not read
	/// from the JSON.
	/// </summary>
	public static DataObjects.HorizontalAlignment Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json))
		{
			return null;
		}
		try
		{
			using JsonDocument doc = JsonDocument.Parse(json);
			JsonElement root = doc.RootElement;
			DataObjects.HorizontalAlignment dataObject = new DataObjects.HorizontalAlignment()
			{
				Loid = root.GetGuidValue("Loid"),
				CreatedOn = root.GetInstantValue("CreatedOn"),
				UpdatedOn = root.GetInstantValue("UpdatedOn"),
				SortKey = root.GetIntegerValue("SortKey"),
				Name = root.GetStringValue("Name"),
			};
			return dataObject;
		}
		catch (Exception e)
		{
			// The full JSON text is written to the log along with the method name.
			Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
			return null;
		}
	}

    #endregion

    /// <summary>
    /// Each access runs a fresh ObjectByLoid lookup in the model database; nothing is cached here.
    /// </summary>
    public static HorizontalAlignment Near
    {
        get
        {
            return ObjectByLoid(new Guid("10b3a72b-53cf-4aa5-8033-463fba010593"), Conf.DatabaseSettings.ModelDatabase);
        }
    }

    public static HorizontalAlignment Center
    {
        get
        {
            return ObjectByLoid(new Guid("22eba215-0702-4068-b0f5-32dc742e7776"), Conf.DatabaseSettings.ModelDatabase);
        }
    }

    public static HorizontalAlignment Far
    {
        get
        {
            return ObjectByLoid(new Guid("bc8b426a-55e7-461e-93c1-3b87bd83b6cd"), Conf.DatabaseSettings.ModelDatabase);
        }
    }

    public override string EntityName
    {
        get
        {
            return "horizontal alignment";
        }
    }

    public override string EntityTechnicalName
    {
        get
        {
            return "HorizontalAlignment";
        }
    }

    public override bool IsModelData
    {
        get
        {
            return true;
        }
    }

    // static list of single valued attribute names
    public static readonly string[] ColumnNames = new string[]
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
    };


    // static list of all attribute names defined in the entity and all its base classes
    public static readonly string[] AllColumnNames = new string[]
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
    };


    // static list of all composition side attribute names accorss all objects
    public static readonly string[] CompositionPropertyNames = new string[]
    {
    };

    // the technical name of the identifying attribute
    public static readonly string IdentifyingAttributeName = "Name";

    #region Static access

    public static readonly string TableName = "HorizontalAlignment";

    /// <summary>
    /// For prefix "x" this yields x.[Id] through x.[Name], all six columns in ColumnNames order,
    /// comma separated.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Hides the base factory with one typed to HorizontalAlignment.
    /// </summary>
    public static new HorizontalAlignment NewObject()
    {
        return Abstract.Object.NewObject<HorizontalAlignment>();
    }
    
    /// <summary>
    /// Without an inverse attribute name all objects are taken; otherwise those whose inverse
    /// column equals the target's Id, which is null when the target is not an Abstract.Object.
    /// Objects without an Id are dropped, and each key joins the object's text and its technical Id
    /// text with a space.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        int? inverseId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<HorizontalAlignment>()
            : ObjectsByValue<HorizontalAlignment>(inverseAttributeName, inverseId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
    }

    public static new IList<HorizontalAlignment> AllObjects(Conf.DatabaseSettings settings = null)
    {
        return Abstract.Object.AllObjects<HorizontalAlignment>(settings);
    }
    
    /// <summary>
    /// additionalJoins and additionalConditions are inserted verbatim. Because the conditions
    /// follow "1=1" directly, they must begin with a connective such as "and". The query returns at
    /// most 10 rows, ordered by UpdatedOn and then Id, so rows with equal UpdatedOn come back in a
    /// fixed order.
    /// </summary>
    public static IList<HorizontalAlignment> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo,
                                                         int?     knownUpToId)
    {
        return ObjectsUsingSql($@"select top 10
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
    
    public static new HorizontalAlignment ObjectById(int? id, Conf.DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectById<HorizontalAlignment>(id, settings);
    }
    
    public static new HorizontalAlignment ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectByLoid<HorizontalAlignment>(loid, settings);
    }
    
    public static new HorizontalAlignment OwnObject()
    {
        return Abstract.Object.OwnObject<HorizontalAlignment>();
    }

    /// <summary>
    /// Typed overloads let callers pass nullable values; each one forwards unchanged to the generic
    /// base lookup.
    /// </summary>
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, bool? value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }
    
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, Guid? value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }
    
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, DateTime? value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }
    
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, int? value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }
    
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, decimal? value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }
    
    public static IList<HorizontalAlignment> ObjectsByValue(string columnName, string value)
    {
        return Abstract.Object.ObjectsByValue<HorizontalAlignment>(columnName, value);
    }

    public static IList<HorizontalAlignment> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectsUsingSql<HorizontalAlignment>(sql, settings);
    }

    /// <summary>
    /// The value is cast with "as string", so a non-string value reaches the LIKE condition as
    /// null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), new SqlHelper.LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), condition);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), condition, orderByColumns);
    }

    /// <summary>
    /// A single order column is wrapped in a one-element array; a null order column is passed on as
    /// null.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), condition, orderByColumns == null ? null : new SqlHelper.OrderByColumn[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(HorizontalAlignment), condition, orderByColumns, tableNameInSql);
    }

    #endregion
}
