/*
 * Maps one migration task execution record onto the "MigrationTaskExecution" table. It adds four
 * typed value holders on top of the common columns: a reference to a MigrationTask kept by Loid, a
 * start and a finish instant, and a memo message. The property accessors read and write these
 * holders. IsAmended, ReinitValues, UpdateObjectFromPersistentValues and the update assignment and
 * parameter methods each let the base class handle its columns first, then walk the same four
 * holders. The values are also converted to and from XML, JSON and data objects, including
 * lightweight data objects filtered by a form or table view. Message is absent from ColumnNames
 * but present in AllColumnNames, and its accessors load all columns from the database when it has
 * not yet been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class MigrationTaskExecutionBase : Abstract.Object
{
	/// <summary>
	/// Same text as TableName and EntityTechnicalName, so the instance and static table names
	/// agree.
	/// </summary>
	public override string DbTableName => "MigrationTaskExecution";
    /// <summary>
    /// Returns a fixed 1, counting only this object; CompositionPropertyNames is empty, so there
    /// are no child objects to add.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var result = 1;
        return result;
    }

    /// <summary>
    /// Reports progress using the source's string form, lets the base copy the common values, then
    /// copies the four own values. With a null source each of the four properties is set to null
    /// through the null-conditional reads.
    /// </summary>
    public virtual void DeepCopyFrom(MigrationTaskExecution source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        // Quiet mode brackets the assignments, and the finally block ends it even if an assignment
        // throws.
        StartQuietMode();
        try
        {
            MigrationTaskRef = source?.MigrationTaskRef;
            ExecutionStartedOn = source?.ExecutionStartedOn;
            ExecutionFinishedOn = source?.ExecutionFinishedOn;
            Message = source?.Message;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Forces every property getter to run once after the base load, then logs how long the call
    /// took. The null checks only exist to evaluate the getters. For Message, evaluating the getter
    /// can trigger a full-column database read when the memo has not been loaded yet.
    /// </summary>
    public override void DeepLoad()
    {
        var startTime = DateTime.Now;
        base.DeepLoad();

        StartQuietMode();
        try
        {
            if (Id is null) doNothing();
            if (Loid is null) doNothing();
            if (CreatedOn is null) doNothing();
            if (UpdatedOn is null) doNothing();
            if (SortKey is null) doNothing();
            if (MigrationTaskRef is null) doNothing();
            if (ExecutionStartedOn is null) doNothing();
            if (ExecutionFinishedOn is null) doNothing();
            if (Message is null) doNothing();
        }

        finally
        {
            StopQuietMode();
            // GetCurrentMethod yields this DeepLoad method, which LogDuration uses to label the
            // timing; the null check only guards that call.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method is not null)
            {
                Log.LogDuration(method, startTime, ToString());
            }
        }
    }

    #region Values

/// <summary>
/// Creates the holders bound to this object under the same column names used by
/// UpdateObjectFromPersistentValues, AddUpdateAssignments and the XML element names. The properties
/// dereference them without null checks, so they must exist before any property is touched.
/// </summary>
protected MigrationTaskExecutionBase()
{
    v_MigrationTaskRef = new ReferenceByLoidValue<MigrationTask>(this, "MigrationTaskRef", false, false);
	v_ExecutionStartedOn = new InstantValue(this, "ExecutionStartedOn", false);
	v_ExecutionFinishedOn = new InstantValue(this, "ExecutionFinishedOn", false);
	v_Message = new MemoValue(this, "Message", false);
}

    /// <summary>
    /// The setter writes only when Equals reports a different task, so assigning the current task
    /// leaves the holder as it is. The instant and memo setters below write unconditionally.
    /// </summary>
    public MigrationTask MigrationTaskRef 
    {
        get
        {
            return v_MigrationTaskRef._Value;
        }
        set
        {
            if(!Equals(v_MigrationTaskRef._Value, value))
            {
                v_MigrationTaskRef._Value = value;
            }
        }
    }

    /// <summary>
    /// Exposed so callers can reach the reference's Loid directly; AddUpdateCommandParameters reads
    /// it from here instead of from the loaded task.
    /// </summary>
    public ReferenceByLoidValue<MigrationTask> v_MigrationTaskRef { get; }

	public DateTime? ExecutionStartedOn 
	{
		get
		{
			return v_ExecutionStartedOn._Value;
		}
		set
		{
			v_ExecutionStartedOn._Value = value;
		}
	}

	public InstantValue v_ExecutionStartedOn { get; }

	public DateTime? ExecutionFinishedOn 
	{
		get
		{
			return v_ExecutionFinishedOn._Value;
		}
		set
		{
			v_ExecutionFinishedOn._Value = value;
		}
	}

	public InstantValue v_ExecutionFinishedOn { get; }

	/// <summary>
	/// Returns the loaded memo if there is one. A null memo is treated as final once ReadAllColumns
	/// is true. Otherwise the getter marks all columns as read, reloads from the database and calls
	/// OnAmended. Example: a row fetched through GetColumnNamesAsString has no Message, so the
	/// first read here causes one reload and later reads return at the second check.
	/// </summary>
	public String Message 
	{
		get
		{
			if(v_Message._Value is not null)
			{
				return v_Message._Value;
			}
			if (ReadAllColumns)
			{
				return v_Message._Value;
			}

			// The flag is set before ReadFromDatabase, so any nested read of Message during the
			// reload returns at the second check instead of starting another reload.
			ReadAllColumns = true;
			ReadFromDatabase();
			OnAmended();

			return v_Message._Value;
		}
		// Loads all columns before assigning, so the reload happens first and cannot replace the
		// new value afterwards. Once ReadAllColumns is true, neither accessor reads again.
		set
		{
			if (!ReadAllColumns)
			{
				ReadAllColumns = true;
				ReadFromDatabase();
				OnAmended();
			}

			v_Message._Value = value;
		}
	}

	public MemoValue v_Message { get; }

    /// <summary>
    /// Only delegates; this type adds no handling of its own when values are amended.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// True as soon as the base or any one of the four holders reports a change; the checks stop at
    /// the first hit.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (v_MigrationTaskRef.IsAmended()) return true;
        if (v_ExecutionStartedOn.IsAmended()) return true;
        if (v_ExecutionFinishedOn.IsAmended()) return true;
        if (v_Message.IsAmended()) return true;
        return false;
    }
    /// <summary>
    /// Resets the base values first, then each of the four holders.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_MigrationTaskRef.Reinit();
        v_ExecutionStartedOn.Reinit();
        v_ExecutionFinishedOn.Reinit();
        v_Message.Reinit();
    }
    /// <summary>
    /// Pass-through overrides: this type adds no transient values, no single-value compositions,
    /// nothing to delete with it and no dynamic values.
    /// </summary>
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

    /// <summary>
    /// Applies only the keys present in the dictionary, so a row selected with ColumnNames leaves
    /// the Message holder untouched. That lets the memo's lazy load still happen later.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if(value.ContainsKey("MigrationTaskRef"))
        {
            v_MigrationTaskRef.AssignValueQuietly(value["MigrationTaskRef"], "MigrationTaskRef");
        }
        if(value.ContainsKey("ExecutionStartedOn"))
        {
            v_ExecutionStartedOn.AssignValueQuietly(value["ExecutionStartedOn"], "ExecutionStartedOn");
        }
        if(value.ContainsKey("ExecutionFinishedOn"))
        {
            v_ExecutionFinishedOn.AssignValueQuietly(value["ExecutionFinishedOn"], "ExecutionFinishedOn");
        }
        if(value.ContainsKey("Message"))
        {
            v_Message.AssignValueQuietly(value["Message"], "Message");
        }
    }

    /// <summary>
    /// Adds the four column assignments after the base ones, in the same order as
    /// AddUpdateCommandParameters adds parameters; add a new column to both methods together.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "MigrationTaskRef");
        AddUpdateAssignment(assignments, "ExecutionStartedOn");
        AddUpdateAssignment(assignments, "ExecutionFinishedOn");
        AddUpdateAssignment(assignments, "Message");
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Passes the Loid stored in the reference holder, not the task object, as the column
        // value.
        AddDbParameter(parameters, "MigrationTaskRef", v_MigrationTaskRef.Loid);
        AddDbParameter(parameters, "ExecutionStartedOn", ExecutionStartedOn);
        AddDbParameter(parameters, "ExecutionFinishedOn", ExecutionFinishedOn);
        // Reading Message goes through its getter, which loads all columns first if the memo was
        // never read. This keeps the update from writing null over an unloaded memo.
        AddDbParameter(parameters, "Message", Message);
    }

    #endregion Values


    #region Xml handling

    /// <summary>
    /// The base handles its part first. Then each child element is applied by name inside quiet
    /// mode, and elements with unknown names are skipped. ExecuteSubsequentTasks runs once, after
    /// all children have been applied.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var xmlAttributeOfChildNodeLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        {
                            // Empty text clears the Loid, and text that is not a GUID makes the
                            // Guid constructor throw. The change is written to the database
                            // immediately, before later elements are processed.
                            Loid = (!string.IsNullOrEmpty(value)) ? new Guid(value) : null;
                            UpdateObjectInDatabase();
                            break;
                        }
                    case "MigrationTaskRef":
                        {
                            // A missing or empty Loid attribute yields null even when the element
                            // has text. Otherwise the task is looked up by that Loid, and if none
                            // is found, by Name using the element text. A malformed attribute
                            // makes Guid.Parse throw.
                            MigrationTaskRef = string.IsNullOrEmpty(xmlAttributeOfChildNodeLoid) ? null : (ObjectByValue<MigrationTask>("Loid", (Guid.Parse(xmlAttributeOfChildNodeLoid)))
                                        ?? ObjectByValue<MigrationTask>("Name", value));
                            break;
                        }
                    case "ExecutionStartedOn":
                        {
                            // Parsed with the invariant culture, so the text format does not
                            // depend on machine settings; empty text gives null, and text that
                            // does not parse throws FormatException.
                            ExecutionStartedOn = string.IsNullOrEmpty(value) ? null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    case "ExecutionFinishedOn":
                        {
                            ExecutionFinishedOn = string.IsNullOrEmpty(value) ? null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    case "Message":
                        {
                            // Goes through the setter, which may load all columns from the
                            // database before assigning.
                            Message = value;
                            break;
                        }
                    default:
                        break;
                }
            }
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the four values after the base elements, using the element names UpdateFromXml reads
    /// back. The cast picks the WriteElement overload for objects, and reading Message may trigger
    /// its lazy load.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("MigrationTaskRef", (Abstract.Object)MigrationTaskRef);
        writer.WriteElement("ExecutionStartedOn", ExecutionStartedOn);
        writer.WriteElement("ExecutionFinishedOn", ExecutionFinishedOn);
        writer.WriteElement("Message", Message);
    }

    #endregion Xml handling

    #region Json handling

    /// <summary>
    /// Always copies Id, Loid, CreatedOn, UpdatedOn and SortKey. It returns with only those when
    /// the form view is not found in the model database, or when the entity record fetched by its
    /// fixed Loid has no attributes. Otherwise each of the four values is copied only when the view
    /// needs data for the attribute with the matching fixed Loid.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = de.ixvivia.Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (formView is null)
        {
            return result;
        }

        var columns =
            de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("e9c2d755-c9ff-4c18-b16f-68acbce41780"), DatabaseSettings.ModelDatabase)
                ?.Attributes;
        if (columns is null || !columns.Any()) return result;

        // When no attribute has the Loid, FirstOrDefault passes null to NeedsDataFor. Message is
        // read only when needed, so a view that does not show it does not trigger its lazy load.
        if (formView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("b4040c7e-f2bf-449e-a61d-9746e67984f5")))))
        {
            result.MigrationTaskRef = MigrationTaskRef?.Loid;
        }
        if (formView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("93ca4759-5336-46b6-94da-3726ac6d2101")))))
        {
            result.ExecutionStartedOn = ExecutionStartedOn;
        }
        if (formView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("31650c9c-6f23-4df9-93f4-856739b940b5")))))
        {
            result.ExecutionFinishedOn = ExecutionFinishedOn;
        }
        if (formView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("9ef04aef-c278-44d3-bebc-fef977461ec6")))))
        {
            result.Message = Message;
        }

        return result;
    }

    /// <summary>
    /// Same filtering as the form view version, but driven by a table view; keep the attribute
    /// Loids in both methods in step.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = de.ixvivia.Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView is null)
        {
            return result;
        }

        var columns =
            de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("e9c2d755-c9ff-4c18-b16f-68acbce41780"), DatabaseSettings.ModelDatabase)
                ?.Attributes;
        if (columns is null || !columns.Any()) return result;

        if (tableView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("b4040c7e-f2bf-449e-a61d-9746e67984f5")))))
        {
            result.MigrationTaskRef = MigrationTaskRef?.Loid;
        }
        if (tableView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("93ca4759-5336-46b6-94da-3726ac6d2101")))))
        {
            result.ExecutionStartedOn = ExecutionStartedOn;
        }
        if (tableView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("31650c9c-6f23-4df9-93f4-856739b940b5")))))
        {
            result.ExecutionFinishedOn = ExecutionFinishedOn;
        }
        if (tableView.NeedsDataFor(columns.FirstOrDefault(x =>
                Equals(x.Loid, new Guid("9ef04aef-c278-44d3-bebc-fef977461ec6")))))
        {
            result.Message = Message;
        }

        return result;
    }

    /// <summary>
    /// Copies only the common columns and none of the four own values, so no reference lookup or
    /// memo load happens.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution ToLightWeightDataObject()
    {
        var result = new de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };

        return result;
    }

    /// <summary>
    /// Full copy: the task reference becomes its Loid, or null when there is no task. Reading
    /// Message may load all columns first.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution ToDataObject()
    {
        var result = new de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            MigrationTaskRef = MigrationTaskRef?.Loid,
            ExecutionStartedOn = ExecutionStartedOn,
            ExecutionFinishedOn = ExecutionFinishedOn,
            Message = Message
        };

        return result;
    }

    /// <summary>
    /// Loid, CreatedOn and UpdatedOn keep their current values when the data object has null. The
    /// four own values are overwritten unconditionally, so nulls there clear them. Id and SortKey
    /// are not taken over. The argument must not be null, since its members are read directly.
    /// </summary>
    public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution from)
    {
        // Batch mode wraps all assignments, and the finally block ends it even if a lookup or
        // setter throws.
        StartBatchMode();
        try
        {
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            MigrationTaskRef = ObjectByLoid<de.ixvivia.Charis.Objects.Objects.MigrationTask>(from.MigrationTaskRef);
            ExecutionStartedOn = from.ExecutionStartedOn;
            ExecutionFinishedOn = from.ExecutionFinishedOn;
            Message = from.Message;

        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Returns null for null or empty input, and also for any parse failure after logging it. The
    /// task reference is read from the "MigrationTaskRefLoid" key, not "MigrationTaskRef", and Id
    /// is not read. All values are taken out before the JsonDocument is disposed.
    /// </summary>
    public static de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            using var document = JsonDocument.Parse(json);
            var element = document.RootElement;
            return new de.ixvivia.Charis.Objects.DataObjects.MigrationTaskExecution
            {
                Loid = element.GetGuidValue("Loid"),
                CreatedOn = element.GetInstantValue("CreatedOn"),
                UpdatedOn = element.GetInstantValue("UpdatedOn"),
                SortKey = element.GetIntegerValue("SortKey"),
                MigrationTaskRef = element.GetGuidValue("MigrationTaskRefLoid"),
                ExecutionStartedOn = element.GetInstantValue("ExecutionStartedOn"),
                ExecutionFinishedOn = element.GetInstantValue("ExecutionFinishedOn"),
                Message = element.GetMemoValue("Message"),
            };
        }

        catch (Exception exception)
        {
            // The log entry holds the full method name followed by the raw JSON text.
            Log.Error(exception, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    #endregion Json handling

    #region String representations

    public static readonly string TableName = "MigrationTaskExecution";

    /// <summary>
    /// Omits Message, so queries built from this list, such as the paged AllObjects, leave the memo
    /// unread until its getter loads it.
    /// </summary>
    public static readonly string[] ColumnNames =
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", 
"MigrationTaskRef", "ExecutionStartedOn", "ExecutionFinishedOn"
    };

    /// <summary>
    /// Same as ColumnNames plus Message, covering every column of the table.
    /// </summary>
    public static readonly string[] AllColumnNames =
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey",
"MigrationTaskRef", "ExecutionStartedOn", "ExecutionFinishedOn", "Message"
    };


    public static readonly string[] CompositionPropertyNames =
    {
    };

    public static readonly string IdentifyingAttributeName =
        "";

    public override string EntityName
    {
        get
        {
            return "migration task execution";
        }
    }

    public override string EntityTechnicalName
    {
        get
        {
            return "MigrationTaskExecution";
        }
    }

    /// <summary>
    /// Wraps each name in ColumnNames as prefix.[name] and joins them with ToCommaSeparatedString;
    /// with prefix "x" the first entries are x.[Id] and x.[Loid], and Message is not included.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }

    #endregion String representations

    #region Database

    #region Object methods

    public static MigrationTaskExecution NewObject()
        => NewObject<MigrationTaskExecution>();

    /// <summary>
    /// Without an attribute name, uses all objects of this type. Otherwise it uses those whose
    /// attribute holds the target's Id, or null when the target is not an Abstract.Object. Objects
    /// without an Id are skipped. Keys combine the object's string form with its technical Id
    /// string, and ToDictionary throws if two keys are equal.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var inverseAttributeTargetObject = inverseAttributeTarget as Abstract.Object;
        var inverseAttributeTargetId = inverseAttributeTargetObject?.Id;

        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<MigrationTaskExecution>() : ObjectsByValue<MigrationTaskExecution>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}",
                x => x.Id ?? default(int));
    }

    #endregion Object methods

    #region Class methods

    public static IList<MigrationTaskExecution> AllObjects(DatabaseSettings settings = null)
        => AllObjects<MigrationTaskExecution>(settings);

    /// <summary>
    /// Returns at most 10 rows with the ColumnNames columns, ordered by UpdatedOn and then Id. The
    /// joins and conditions are placed into the SQL text as given, and "1=1" lets the conditions
    /// start with a connective such as "and". The ordering matches the UpdatedOn and Id pair handed
    /// to GetKnownUpToSqlCondition.
    /// </summary>
    public static IList<MigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        => ObjectsUsingSql<MigrationTaskExecution>(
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

    public static MigrationTaskExecution ObjectById(int? id, DatabaseSettings settings = null)
        => ObjectById<MigrationTaskExecution>(id, settings);

    public static MigrationTaskExecution ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        => ObjectByLoid<MigrationTaskExecution>(loid, settings);

    public static MigrationTaskExecution OwnObject()
        => OwnObject<MigrationTaskExecution>(null);

    /// <summary>
    /// These overloads forward to the generic lookup typed to this class; the overload chosen by
    /// the value's type decides which generic version runs.
    /// </summary>
    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, bool? value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, Guid? value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, int? value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, decimal? value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, string value)
        => ObjectsByValue<MigrationTaskExecution>(columnName, value);

    public static IList<MigrationTaskExecution> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        => ObjectsUsingSql<MigrationTaskExecution>(sql, settings);


    /// <summary>
    /// A value that is not a string becomes null through the "as" cast before it reaches
    /// LikeCondition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), new LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), condition, default(OrderByColumn), false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns, default(string), false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in a one-element array, and a null one is passed on as
        // null.
        return BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns == null ? null : new[] {orderByColumns}, name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns, default(string), false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns, tableNameInSql, false);
    }

    #endregion Class methods

    #region Object attributes

    /// <summary>
    /// These records are not model data; the view and entity definitions used by the lightweight
    /// conversions are read from DatabaseSettings.ModelDatabase instead.
    /// </summary>
    public override bool IsModelData => false;

    #endregion Object attributes

    #endregion Database
}
