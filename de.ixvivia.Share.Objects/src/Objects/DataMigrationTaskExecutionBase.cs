/*
 * Adds the memo column Message to the DataMigrationTaskExecution base, and the conversions that
 * move a record between database, XML, JSON and lightweight data objects. Message is left out of
 * ColumnNames and is read lazily: its getter and setter switch on ReadAllColumns and re-read the
 * row on first use, and DeepLoad touches it to force that read. The persistence overrides add
 * Message to update assignments, command parameters and incoming persisted values after the base
 * class has handled its own columns. The view-specific converters copy only the fields whose model
 * attributes the given form or table view needs. The static members wrap the generic query helpers
 * for this type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace de.ixvivia.Share.Objects.Objects;
/// <summary>
/// Repräsentiert eine durchgeführte Datenmigrationsaufgabe.
/// </summary>
public abstract partial class DataMigrationTaskExecutionBase : de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution
{
    /// <summary>
    /// Same text as the static TableName further down; both name the table this entity is read from
    /// and written to.
    /// </summary>
    public override string DbTableName { get { return "DataMigrationTaskExecution";} }

    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Copies the source into this object. The observer is advanced once here with the source's
    /// text and is not passed on, so the base copy cannot count the same object again. Message is
    /// assigned in quiet mode after the base copy, and a null source leaves Message null.
    /// </summary>
    public virtual void DeepCopyFrom(DataMigrationTaskExecution source, ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source != null ? source.ToString() : null);
        base.DeepCopyFrom(source, null);

        StartQuietMode();
        try
        {
            Message = source?.Message;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Loads the object completely and logs how long that took. Reading Message inside quiet mode
    /// forces the lazy full-column read; the comparison and doNothing call have no effect beyond
    /// reading the property.
    /// </summary>
    public override void DeepLoad()
    {
        var started = DateTime.Now;

        base.DeepLoad();

        StartQuietMode();
        try
        {
            if (Message == null) { doNothing(); }
        }
        finally
        {
            StopQuietMode();
            // This runs in finally, so the duration is logged even when the base load or the read
            // throws.
            MethodBase.GetCurrentMethod()?.LogDuration(started, ToString());
        }
    }

    protected DataMigrationTaskExecutionBase()
    {
        // The name "Message" given to the value matches the column name and dictionary key used by
        // the persistence overrides below.
        v_Message = new MemoValue(this, "Message");
    }

    /// <summary>
    /// Each get resolves the referenced task by the Loid stored in the base reference, so every
    /// read does a lookup. The setter writes the Loid only when it differs from the current one,
    /// and assigning null clears it.
    /// </summary>
    public DataMigrationTask DataMigrationTaskRef
    {
        get => ObjectByLoid<DataMigrationTask>(base.DataMigrationTaskRef?.Loid);
        set
        {
            if (!Equals(base.DataMigrationTaskRef?.Loid, value?.Loid))
                v_DataMigrationTaskRef.Loid = value?.Loid;
        }
    } // DataMigrationTask

    public string? Message
    {
        get
        {
            // A non-null value is returned without any database access.
            if (v_Message._Value != null) return v_Message._Value;

            // When the value is null and the full row has not been read yet, the row is read again
            // with all columns, because ColumnNames omits Message. Once ReadAllColumns is set, a
            // null value is returned as it is, without a second read.
            if (!ReadAllColumns)
            {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }

            return v_Message._Value;
        }
        set
        {
            // The full row is read before the assignment. This way the database load cannot run
            // afterwards and replace the new value with the stored one.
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

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// True if any base value or the Message value has changed.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
            return true;
        if (v_Message.IsAmended())
            return true;
        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        // Message is reinitialised together with the base values.
        v_Message.Reinit();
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

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Message is touched only when the dictionary has that key, so a partial set of persisted
        // values leaves it unchanged.
        if (value.ContainsKey("Message")) v_Message.AssignValueQuietly(value["Message"], "Message");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // Message is appended after the base columns. The parameter added in
        // AddUpdateCommandParameters uses the same name, so the assignments and the parameters
        // must stay in step.
        AddUpdateAssignment(assignments, "Message");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // This reads the Message property, which may first trigger the lazy full-row read.
        AddDbParameter(parameters, "Message", Message);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        // Child elements of the node are applied after the base has processed it. Elements other
        // than Loid and Message are ignored here, and quiet mode stays on for the loop and for the
        // subsequent tasks.
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var childLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        // Empty element text clears the Loid; any other text must be a valid Guid,
                        // or the constructor throws. The object is written to the database right
                        // after the Loid is set, before any later elements are applied.
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                    // The raw inner text is used, so an empty element yields an empty string
                    // rather than null.
                    case "Message": Message = value; break;
                }
            }

            // Runs once after all child elements have been applied, not once per element.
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

        // Written after the base elements; UpdateFromXml reads it back by the same element name.
        writer.WriteElement("Message", Message);
    }

    /// <summary>
    /// Builds a data object that always carries Id, Loid, the timestamps and SortKey. Each further
    /// field is added only when the form view needs the model attribute with the matching Loid. If
    /// the view or the entity's attributes cannot be found, only the always-present fields are
    /// returned.
    /// </summary>
    public DataObjects.DataMigrationTaskExecution ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.DataMigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };

        if (formView == null) return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("dfbf8c67-5178-496c-b21b-160240c364ee"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return result;

        // Each fixed Loid selects one attribute of the entity and gates exactly one field. When no
        // attribute matches, FirstOrDefault passes null to NeedsDataFor. Reading Message here may
        // trigger the lazy full-row read.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("980aab3b-d644-42d3-8be0-b38e7767b60b"))))) result.DataMigrationTaskRef = DataMigrationTaskRef?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("39ca9405-52a6-4039-8414-380f4efd5013"))))) result.ExecutionStartedOn = ExecutionStartedOn;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2c83af57-1377-4a47-b405-ce4bbbfcef10"))))) result.ExecutionFinishedOn = ExecutionFinishedOn;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("829c2b54-056c-4330-b8be-00834d6ad41d"))))) result.Message = Message;

        return result;
    }

    /// <summary>
    /// Uses the same field selection as the form-view version, driven by what the table view needs.
    /// </summary>
    public DataObjects.DataMigrationTaskExecution ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.DataMigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };

        if (tableView == null) return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("dfbf8c67-5178-496c-b21b-160240c364ee"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return result;

        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("980aab3b-d644-42d3-8be0-b38e7767b60b"))))) result.DataMigrationTaskRef = DataMigrationTaskRef?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("39ca9405-52a6-4039-8414-380f4efd5013"))))) result.ExecutionStartedOn = ExecutionStartedOn;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("2c83af57-1377-4a47-b405-ce4bbbfcef10"))))) result.ExecutionFinishedOn = ExecutionFinishedOn;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("829c2b54-056c-4330-b8be-00834d6ad41d"))))) result.Message = Message;

        return result;
    }

    /// <summary>
    /// Carries only identity, timestamps and SortKey, so it never reads Message.
    /// </summary>
    public DataObjects.DataMigrationTaskExecution ToLightWeightDataObject()
    {
        return new DataObjects.DataMigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
    }

    /// <summary>
    /// Copies every field, including Message, which can cost an extra database read. The task
    /// reference is reduced to its Loid.
    /// </summary>
    public DataObjects.DataMigrationTaskExecution ToDataObject()
    {
        return new DataObjects.DataMigrationTaskExecution
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            DataMigrationTaskRef = DataMigrationTaskRef?.Loid,
            ExecutionStartedOn = ExecutionStartedOn,
            ExecutionFinishedOn = ExecutionFinishedOn,
            Message = Message
        };
    }

    /// <summary>
    /// Applies a data object in batch mode. Loid, CreatedOn and UpdatedOn keep their current values
    /// when the source has null for them. Message, however, is always overwritten, so a null
    /// Message in the source clears it.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.DataMigrationTaskExecution from)
    {
        StartBatchMode();
        try
        {
            base.UpdateFromDataObject(from);
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Message = from.Message;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Parses JSON into a data object and returns null for null or empty input. The task reference
    /// is read from the key DataMigrationTaskRefLoid, not from the property name. Any exception,
    /// such as invalid JSON, is logged together with the input and turned into null.
    /// </summary>
    public static DataObjects.DataMigrationTaskExecution Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
            return null;

        try
        {
            using var jsonDocument = JsonDocument.Parse(json);
            var jsonElement = jsonDocument.RootElement;

            return new DataObjects.DataMigrationTaskExecution
            {
                Loid = jsonElement.GetGuidValue("Loid"),
                CreatedOn = jsonElement.GetInstantValue("CreatedOn"),
                UpdatedOn = jsonElement.GetInstantValue("UpdatedOn"),
                SortKey = jsonElement.GetIntegerValue("SortKey"),
                DataMigrationTaskRef = jsonElement.GetGuidValue("DataMigrationTaskRefLoid"),
                ExecutionStartedOn = jsonElement.GetInstantValue("ExecutionStartedOn"),
                ExecutionFinishedOn = jsonElement.GetInstantValue("ExecutionFinishedOn"),
                Message = jsonElement.GetMemoValue("Message")
            };
        }
        catch (Exception exception)
        {
            Log.Error(exception, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }

    /// <summary>
    /// German display name of the entity; EntityTechnicalName gives the name used in code and
    /// tables.
    /// </summary>
    public override string EntityName { get { return "Datenmigrationsaufgabenausführung" ;} }

    public override string EntityTechnicalName { get { return "DataMigrationTaskExecution" ;} }

    /// <summary>
    /// Marks this entity as instance data rather than model data.
    /// </summary>
    public override bool IsModelData { get { return false; } }

    public static readonly string TableName = "DataMigrationTaskExecution";

    /// <summary>
    /// The columns read by default. Message is absent here, which is why its property reads the row
    /// again with ReadAllColumns on.
    /// </summary>
    public static readonly string[] ColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "DataMigrationTaskRef",
        "ExecutionStartedOn",
        "ExecutionFinishedOn"
    };

    /// <summary>
    /// The same columns as ColumnNames, plus Message.
    /// </summary>
    public static readonly string[] AllColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "DataMigrationTaskRef",
        "ExecutionStartedOn",
        "ExecutionFinishedOn",
        "Message"
    };

    public static readonly string[] CompositionPropertyNames =
    {
    };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Qualifies each default column with the prefix and joins the results with
    /// ToCommaSeparatedString. For example, prefix "x" turns Id into x.[Id]. Message is not
    /// included.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

    #region Generated methods

    /// <inheritdoc />
    public static DataMigrationTaskExecution NewObject() => NewObject<DataMigrationTaskExecution>();

    /// <summary>
    /// Maps a label made of each object's text and technical Id to that object's Id, skipping
    /// objects without an Id. With no attribute name, all objects are used. Otherwise, only objects
    /// whose column of that name equals the target's Id are used. A target that is not a framework
    /// object gives a null Id. Two objects with the same label make ToDictionary throw.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName!, targetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);
    }

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> AllObjects(DatabaseSettings? settings = null) => AllObjects<DataMigrationTaskExecution>(settings);

    /// <summary>
    /// Fetches at most ten rows, ordered by UpdatedOn and then Id. additionalJoins is inserted
    /// after the table alias x, and additionalConditions after 1=1, so the conditions must begin
    /// with their own and. The condition built from knownUpTo and knownUpToId is appended last.
    /// </summary>
    public static IList<DataMigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) =>
        ObjectsUsingSql<DataMigrationTaskExecution>($@"select top 10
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

    /// <inheritdoc />
    public static DataMigrationTaskExecution ObjectById(int? id, DatabaseSettings? settings = null) => ObjectById<DataMigrationTaskExecution>(id, settings);

    /// <inheritdoc />
    public static DataMigrationTaskExecution ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<DataMigrationTaskExecution>(loid, settings);

    /// <inheritdoc />
    public static DataMigrationTaskExecution OwnObject() => OwnObject<DataMigrationTaskExecution>();

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, int? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, string? value) => ObjectsByValue<DataMigrationTaskExecution>(columnName, value);

    /// <inheritdoc />
    public static IList<DataMigrationTaskExecution> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => ObjectsUsingSql<DataMigrationTaskExecution>(sql, settings);

    /// <inheritdoc />
    public static string BuildSelectStatementUsingLike(string columnName, object? value) => BuildSelectStatement(typeof(DataMigrationTaskExecution), new LikeCondition(columnName, value as string));

    /// <inheritdoc />
    public static string BuildSelectStatement(string columnName, object? value) => BuildSelectStatement(typeof(DataMigrationTaskExecution), new EqualCondition(new EqualColumn(columnName), value));

    /// <inheritdoc />
    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(DataMigrationTaskExecution), condition);

    /// <inheritdoc />
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) => BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns);

    /// <inheritdoc />
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string name) => BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns == null ? null : new[] {orderByColumns!}, name);

    /// <inheritdoc />
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) => BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns);

    /// <inheritdoc />
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, tableNameInSql);

    #endregion
}
