/*
 * Generated-style persistence base for the sorting direction entity, whose only value of its own
 * is a string Name held in a StringValue wrapper on top of the inherited Id, Loid, timestamps and
 * SortKey. Each lifecycle override calls the base implementation first and then handles Name, so
 * load, write, change detection, XML and data-object conversions all pass through the same Name
 * column. Bulk assignments run inside StartQuietMode/StopQuietMode or StartBatchMode/StopBatchMode
 * pairs closed in finally blocks. Static members forward queries and SQL building to the generic
 * Object helpers with SortingDirection as the type argument, and expose column metadata and two
 * fixed instances looked up by Loid.
 */
namespace de.ixvivia.Charis.Objects.Objects;

using Conf;
using Conf.Tracing;
using Tools;
using Values;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using SqlHelper;
using System.Reflection;
using System.Text.Json;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

public abstract class SortingDirectionBase : Object
{
    /// <summary>
    /// Yields "SortingDirection", the same string as the static TableName field below.
    /// </summary>
    public override string DbTableName
    {
        get
        {
            return nameof(SortingDirection);
        }
    }

    /// <summary>
    /// Falls back to the base text only when Name is null; KeyIdMap and DeepLoad's duration log
    /// both use this text.
    /// </summary>
    public override string ToString()
    {
        if (Name != null)
        {
            return Name.ToString();
        }
        else
        {
            return base.ToString();
        }
    }

    /// <summary>
    /// Give an estimation of the number of individual objects a complex object contains.
    /// Using this estimation we can assign proportional execution times to progress steps in longer lasting tasks like
    /// deep copying or deleting.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        // No compositions exist here, so the object counts as a single progress unit.
        var result = 1;
        return result;
    }

    /// <summary>
    /// Copy all composition objects into another context.
    /// <param name="source">the source object to copy from</param>
    /// </summary>
    public virtual void DeepCopyFrom(SortingDirection source, ProgressObserver progressObserver = null)
    {
        // The observer is advanced before anything is copied, and also when source is null, in
        // which case the message passed is null.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // Inherited values are copied outside quiet mode; only the Name assignment is silenced.
        base.DeepCopyFrom(source);
        StartQuietMode();

        try
        {
            // A null source sets Name to null rather than leaving it unchanged.
            Name = source?.Name;
        }
        finally
        {
            // Runs even if the assignment throws, so quiet mode is never left switched on.
            StopQuietMode();
        }
    }

    /// <summary>
    /// Loads all the values from the db for this object.
    /// </summary>
    public override void DeepLoad()
    {
        // Captured before base.DeepLoad so the logged duration covers the inherited loading as
        // well.
        var startTime = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each inherited value and Name is read once; when one is missing, doNothing is called
            // and loading continues.
            if (!Id.HasValue) { doNothing(); }
            if (!Loid.HasValue) { doNothing(); }
            if (!CreatedOn.HasValue) { doNothing(); }
            if (!UpdatedOn.HasValue) { doNothing(); }
            if (!SortKey.HasValue) { doNothing(); }
            if (Name == null) { doNothing(); }
        }
        finally
        {
            StopQuietMode();
            // The duration is logged in the finally block, so it is written even when loading
            // throws, labelled with this object's ToString text.
            var mb = MethodBase.GetCurrentMethod();
            if (mb != null)
            {
                Log.LogDuration(mb, startTime, this.ToString());
            }
        }
    }

    protected SortingDirectionBase()
    {
        // Created in the constructor so Name, IsAmended, ReinitValues and the persistence
        // overrides can use v_Name without a null check; the wrapper receives this object and the
        // property name "Name".
        v_Name = new StringValue(this, nameof(Name), false);
    }

    /// <summary>
    /// Reads and writes go straight to the wrapper's _Value, which is what IsAmended and the update
    /// methods inspect.
    /// </summary>
    public string Name
    {
        get => v_Name._Value;
        set => v_Name._Value = value;
    }

    public StringValue v_Name
    {
        get;
    }

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Determine whether an object or any of its values or compositions were amended or added to it since loading or last write.
    /// </summary>
    /// <returns>true if there are any changes</returns>
    public override bool IsAmended()
    {
        // Any inherited change makes the object count as amended before Name is examined.
        if (base.IsAmended()) return true;
        if (v_Name.IsAmended()) return true;

        return false;
    }

    /// <summary>
    /// Recreate all values and compositions anew, so that they are nonactive.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        // Name is reinitialised after the base values, keeping the base-first order of every
        // override.
        v_Name.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// Write all the values and single value compositions to the database that have changed.
    /// Doesn't handle cascading amendment.
    /// Doesn't handle collections.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Delete all single value compositions and collections of dependent objects.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }

    /// <summary>
    /// Refreshes all values that are calculated on the server side for an object.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
    }

    /// <summary>
    /// Updates an object from its row in the database.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // A row without a Name key leaves the current Name in place, so partial rows do not clear
        // it.
        if (value.ContainsKey("Name"))
        {
            // Assigned quietly, so loading from the database goes through AssignValueQuietly
            // rather than the Name setter.
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
    }

    /// <summary>
    /// Add names and values of changed columns to an update command.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // Must stay in step with AddUpdateCommandParameters, which supplies the matching "Name"
        // parameter for this assignment.
        this.AddUpdateAssignment(assignments, "Name");
    }

    /// <summary>
    /// Add changed columns to an update command.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Passes the current Name value under the same column name used in AddUpdateAssignments.
        this.AddDbParameter(parameters, "Name", Name);
    }

    /// <summary>
    /// Updates the object from an XML node.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        // Quiet mode covers the whole child loop and ExecuteSubsequentTasks and is ended in
        // finally.
        StartQuietMode();
        try
        {
            foreach (XmlNode itemNode in node.ChildNodes)
            {
                var itemValue = itemNode.InnerText;
                // Read for every child element, but neither case below uses it.
                var itemValueReferenceLoidForXml = itemNode.Attributes?["Loid"]?.Value;
                switch (itemNode.Name)
                {
                    // scalar attributes
                    case "Loid":
                        // Empty text clears the Loid; text that is not a valid GUID makes the Guid
                        // constructor throw, and quiet mode is still stopped.
                        Loid = !string.IsNullOrEmpty(itemValue) ? new Guid(itemValue) : null;
                        // Called right after the Loid is set, before any later child elements such
                        // as Name are applied.
                        UpdateObjectInDatabase();
                        break;

                    case "Name":
                        Name = itemValue;
                        break;

                    // Elements other than Loid and Name, including those WriteXml's base part may
                    // emit, are ignored here.
                    default:
                        break;
                }
            }
            // Runs once after all children are processed, still inside quiet mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Creates an XML representation of the object.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        // Emits a Name element, the same element name UpdateFromXml reads back.
        writer.WriteElement(nameof(Name), Name);
    }

    /// <summary>
    /// Create the light weight data object representation for form views.
    /// </summary>
    /// <returns>LWDO</returns>
    public DataObjects.SortingDirection ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The identifying fields are filled in even when the view is not found; only Name depends
        // on the view.
        var view = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.SortingDirection
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };

        if (view == null)
        {
            return result;
        }

        // Looks up an entity by a fixed Loid in the model database to find the attribute whose
        // data the view may need.
        var sortingDirection = EntityBase.ObjectByLoid(new("1b2d2a4a-9970-488f-945b-11c612f96050"), DatabaseSettings.ModelDatabase);
        var attributes = sortingDirection?.Attributes;

        if (attributes == null || !attributes.Any())
        {
            return result;
        }

        // If no attribute has the given Loid, FirstOrDefault yields null and that null is what
        // NeedsDataFor receives; Name is copied only when NeedsDataFor returns true.
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1f98f395-2b10-4317-8276-7760368cee51")))))
        {
            result.Name = this.Name;
        }

        return result;
    }

    /// <summary>
    /// Create the light weight data object representation for table views.
    /// </summary>
    /// <returns>LWDO</returns>
    public DataObjects.SortingDirection ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Same logic as the form-view variant, but the view comes from TableViewBase; changes to
        // one usually belong in both.
        var view = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.SortingDirection
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };

        if (view == null)
        {
            return result;
        }

        var sortingDirection = EntityBase.ObjectByLoid(new("1b2d2a4a-9970-488f-945b-11c612f96050"), DatabaseSettings.ModelDatabase);
        var attributes = sortingDirection?.Attributes;

        if (attributes == null || !attributes.Any())
        {
            return result;
        }

        if (view.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1f98f395-2b10-4317-8276-7760368cee51")))))
        {
            result.Name = this.Name;
        }

        return result;
    }


    /// <summary>
    /// Create the light weight data object representation.
    /// </summary>
    /// <returns>LWDO</returns>
    public DataObjects.SortingDirection ToLightWeightDataObject()
    {
        // Unlike the view variants, Name is always included.
        var result = new DataObjects.SortingDirection
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
        };


        return result;
    }
    /// <summary>
    /// Produces the same fields as ToLightWeightDataObject.
    /// </summary>
    public DataObjects.SortingDirection ToDataObject()
    {
        var result = new DataObjects.SortingDirection
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
        };

        return result;
    }

    public void UpdateFromDataObject(DataObjects.SortingDirection from)
    {
        StartBatchMode();

        try
        {
            // Null incoming Loid and timestamps keep the current values, whereas a null Name
            // overwrites Name; Id and SortKey are never taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Name = from.Name;
        }
        finally
        {
            // In finally so batch mode ends even when an assignment throws.
            StopBatchMode();
        }
    }


    public static DataObjects.SortingDirection Deserialize(string json)
    {
        // Null or empty input returns null without attempting to parse.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            // The document is disposed when the method returns; Id is not read from the JSON at
            // all.
            using var doc = JsonDocument.Parse(json);
            var root = doc.RootElement;

            return new DataObjects.SortingDirection
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Name = root.GetStringValue("Name"),
            };
        }
        catch (Exception ex)
        {
            // Any parse or conversion failure is logged together with the raw json and turns into
            // a null result instead of an exception.
            Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    /// <summary>
    /// Expression-bodied, so each access to Ascending or Descending performs a new ObjectByLoid
    /// lookup in the model database.
    /// </summary>
    public static SortingDirection Ascending => ObjectByLoid(new Guid("828ac3bf-9d6b-410a-93c6-6fbdbae5c4fb"), DatabaseSettings.ModelDatabase);
    public static SortingDirection Descending => ObjectByLoid(new Guid("4517ff20-f4f7-4ba3-884d-d8fb04f88c83"), DatabaseSettings.ModelDatabase);

    public override string EntityName => "sorting direction";

    public override string EntityTechnicalName => nameof(SortingDirection);

    public override bool IsModelData => true;

    public static readonly string TableName = "SortingDirection";

    /// <summary>
    /// Both column arrays list the same six columns; GetColumnNamesAsString uses ColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = new string[]
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name"
    };

    public static readonly string[] AllColumnNames = new string[]
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name"
    };

    /// <summary>
    /// Empty because the entity has no composition properties.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[]
    { 
    };

    /// <summary>
    /// With prefix "x" each entry becomes like x.[Id] or x.[Name], joined by
    /// ToCommaSeparatedString; this is the column list of the SQL in AllObjects below.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

    public static readonly string IdentifyingAttributeName = "Name";

    public static SortingDirection NewObject()
    {
        return Object.NewObject<SortingDirection>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is not an Object, or is null, yields a null targetId, which is then used
        // as the filter value.
        var targetId = (inverseAttributeTarget as Object)?.Id;
        // Without an attribute name every object is loaded; otherwise only objects whose column
        // equals targetId, via the int? overload.
        var objects = string.IsNullOrEmpty(inverseAttributeName) ? 
            AllObjects() : 
            ObjectsByValue(inverseAttributeName, targetId);

        // Objects without an Id are skipped; keys combine ToString and the technical Id text, and
        // ToDictionary throws if two objects produce the same key.
        return objects
            .Where(x => x.Id != null)
            .ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}",
                x => x.Id.GetValueOrDefault()
            );
    }

#region GetAccessors
    public static IList<SortingDirection> AllObjects(DatabaseSettings settings = null)
    {
        return Object.AllObjects<SortingDirection>(settings);
    }

    public static IList<SortingDirection> AllObjects(
        string additionalJoins, 
        string additionalConditions,
        DateTime? knownUpTo,
        int? knownUpToId)
    {
        // Returns at most 10 rows ordered by UpdatedOn then Id; "1=1" lets additionalConditions,
        // inserted verbatim like additionalJoins, follow directly, and the known-up-to condition
        // is added for alias x.
        return Object.ObjectsUsingSql<SortingDirection>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
    }

    public static SortingDirection ObjectById(int? id, DatabaseSettings settings = null)
    {
        return Object.ObjectById<SortingDirection>(id, settings);
    }

    public static SortingDirection ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Object.ObjectByLoid<SortingDirection>(loid, settings);
    }

    public static SortingDirection OwnObject()
    {
        return Object.OwnObject<SortingDirection>();
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, bool? value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, Guid? value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, DateTime? value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, int? value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, decimal? value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsByValue(string columnName, string value)
    {
        return Object.ObjectsByValue<SortingDirection>(columnName, value);
    }

    public static IList<SortingDirection> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Object.ObjectsUsingSql<SortingDirection>(sql, settings);
    }

    
#endregion

#region GetSqlSupport
    public static string BuildSelectStatementUsingLike(
        string columnName,
        object value
        )
    {
        // A value that is not a string becomes null through the as cast.
        return Object.BuildSelectStatement(typeof(SortingDirection), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(
        string columnName,
        object value
        )
    {
        return Object.BuildSelectStatement(typeof(SortingDirection), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(
        SqlCondition condition
        )
    {
        return Object.BuildSelectStatement(typeof(SortingDirection), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(
        SqlCondition condition, 
        OrderByColumn orderByColumns
        )
    {
        return Object.BuildSelectStatement(typeof(SortingDirection), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(
        SqlCondition condition, 
        OrderByColumn orderByColumns,
        string name
        )
    {
        // A single order column is wrapped in a one-element array, and null stays null rather than
        // becoming an empty array.
        return Object.BuildSelectStatement(typeof(SortingDirection), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(
        SqlCondition condition, 
        IList<OrderByColumn> orderByColumns
        )
    {
        return Object.BuildSelectStatement(typeof(SortingDirection), condition, orderByColumns);
    }

    public static string BuildSelectStatement(
        SqlCondition condition, 
        IList<OrderByColumn> orderByColumns,
        string tableNameInSql
        )
    {
        return Object.BuildSelectStatement(typeof(SortingDirection), condition, orderByColumns, tableNameInSql);
    }
#endregion
}
