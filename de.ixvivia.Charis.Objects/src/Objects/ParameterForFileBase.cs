/*
 * Maps one stored parameter-for-file row onto an object whose only own column, beyond the shared
 * Id, Loid, CreatedOn, UpdatedOn and SortKey, is a File held in a FileValue. Assigning File first
 * forces a full row read, then copies the incoming file into an owned File object and writes that
 * object to the database. Content arrives from the database row, from XML, from a base64 data
 * object or from a file path. It leaves as XML or as data objects carrying the file as base64. The
 * static helpers fix this type and hand queries and SQL building to the generic base.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Text.Json;
using System.Drawing;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class ParameterForFileBase : Abstract.Object
{
    public override string DbTableName => "ParameterForFile";

    public int GetCompositionObjectsCount()
    {
        // Returns a fixed 1 whether or not File is set.
        return 1;
    }

    public virtual void DeepCopyFrom(ParameterForFile source, ProgressObserver progressObserver = null)
    {
        // The progress message is null when source is null, and the call is skipped entirely
        // without an observer.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        // Quiet mode covers only the File copy, and the finally block ends it even if the File
        // setter throws.
        StartQuietMode();
        try
        {
            // A null source, or one without a file, goes through the setter's null branch and
            // clears File.
            File = source?.File;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // Start time for the duration that the finally block logs, which is written even when
        // base.DeepLoad throws.
        var time = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // The missing-value branches below only call doNothing and change no state.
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

            // Reading File here goes through the getter only, so no database write happens during
            // the load.
            if (File?.Content == null)
            {
                doNothing();
            }
        }
        finally
        {
            StopQuietMode();
            Log.LogDuration(MethodBase.GetCurrentMethod(), time, ToString());
        }
    }

    protected ParameterForFileBase()
    {
        // The value holder is bound to this object under the column name "File", which must match
        // the names used for update assignments, parameters and persistent values.
        v_File = new FileValue(this, "File", false);
    }

    public File File
    {
        get => v_File._Value;
        set
        {
            // The first assignment on a partly read object switches to reading all columns,
            // reloads the row and marks the object amended. This way the comparison below runs
            // against the stored file rather than an unloaded one.
            if (!ReadAllColumns)
            {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }

            if (value == null)
            {
                // Only the reference is cleared here; the file row itself is removed only through
                // DeleteCompositions.
                v_File._Value = null;
            }
            else if (v_File._Value == null || !object.Equals(v_File._Value, value))
            {
                // An existing File object is reused, so its identity is kept. Otherwise a new one
                // is created, and the incoming content is copied into it and written at once.
                v_File._Value ??= de.ixvivia.Charis.Objects.Abstract.Object.NewObject<de.ixvivia.Charis.Objects.Objects.File>();
                v_File._Value.DeepCopyFrom(value);
                v_File._Value.WriteToDatabase(true);
            }
        }
    }

    public string File_AsFilePath
    {
        // Write-only; UpdateFileAsBase64 deletes the path right after this assignment returns.
        set => v_File.ValueAsFilePath = value;
    }

    public void UpdateFileAsBase64(string base64String, string fileNameWithExtension)
    {
        // A null or empty string clears File instead of decoding.
        if (string.IsNullOrEmpty(base64String))
        {
            File = null;
        }
        else
        {
            // Without a name, the current ticks in hex name the file, e.g. 255 ticks gives
            // "FF.tmp". A null result from the helper raises an exception before anything is
            // decoded.
            var tempFile = PathExtension.GetTempFileFromFileNameWithExtension(fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp") ?? throw new Exception("temp file can not be crated");

            // Invalid base64 throws FormatException here, before any temp file is written.
            var bytes = Convert.FromBase64String(base64String);
            global::System.IO.File.WriteAllBytes(tempFile, bytes);
            File_AsFilePath = tempFile;
            global::System.IO.File.Delete(tempFile);
        }

    }

    /// <summary>
    /// Null when no file is set.
    /// </summary>
    public System.Drawing.Image File_Image => this.File?.GetImage(true);

    public FileValue v_File { get; }

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// The object counts as amended when the base reports a change or the file value does.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
        {
            return true;
        }


        if (v_File.IsAmended())
        {
            return true;
        }


        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        // The file value is reinitialised after the base values.
        v_File.Reinit();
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
        // Deleting the compositions also deletes the referenced file row when one is set.
        File?.DeleteInDatabase();
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);


        // A missing "File" key leaves the current value untouched; a present one is assigned
        // without raising change handling.
        if (value.ContainsKey("File"))
        {
            v_File.AssignValueQuietly(value["File"], "File");
        }

    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "File");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // The current File object is passed as the value of the "File" parameter.
        AddDbParameter(parameters, "File", File);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Only Loid and File children are handled here; other element names fall through
            // unchanged.
            foreach (XmlNode child in node.ChildNodes)
            {
                var childInnerText = child.InnerText;
                var childLoidText = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        // Empty text clears Loid, and text that is not a GUID makes the Guid
                        // constructor throw. The new Loid is written to the database immediately.
                        Loid = !string.IsNullOrEmpty(childInnerText) ? new Guid(childInnerText) : null;
                        UpdateObjectInDatabase();
                        break;
                    case "File":
                        // Goes through the File setter, so the parsed file is copied into the
                        // owned File object and written.
                        File = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(child);
                        continue;
                }

            }

            // Runs once after every child has been processed.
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
        writer.WriteElement("File", File);

    }

    /// <summary>
    /// Always fills the identifying fields. The file content and name are added only when the form
    /// view needs the file attribute.
    /// </summary>
    public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = de.ixvivia.Charis.Objects.Objects.FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var lightWeightDataObject = new DataObjects.ParameterForFile()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        // An unknown form view Loid yields the data object without file content.
        if (formView == null)
        {
            return lightWeightDataObject;
        }

        // The attribute list of a fixed entity, looked up by Loid in the model database; when
        // there is none, or it is empty, no file content is added.
        var attributes = EntityBase.ObjectByLoid(new Guid("571ab1ab-ef20-4f12-a780-ce5f4010d563"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return lightWeightDataObject;
        }

        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("2726a9ac-7845-4597-aa57-5978563aa320")))))
        {
            lightWeightDataObject.File = File?.ToBase64();
            // Name and Extension are joined with no separator, and a missing file gives an empty
            // string rather than null.
            lightWeightDataObject.File_FileName = $"{File?.Name}{File?.Extension}";
        }

        return lightWeightDataObject;
    }

    /// <summary>
    /// Same steps as the form view variant, but checked against a table view.
    /// </summary>
    public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = de.ixvivia.Charis.Objects.Objects.TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var lightWeightDataObject = new DataObjects.ParameterForFile()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView == null)
        {
            return lightWeightDataObject;
        }

        var attributes = EntityBase.ObjectByLoid(new Guid("571ab1ab-ef20-4f12-a780-ce5f4010d563"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return lightWeightDataObject;
        }

        // The same fixed attribute Loid selects the file attribute whose need decides whether
        // content is included.
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => object.Equals(x.Loid, new Guid("2726a9ac-7845-4597-aa57-5978563aa320")))))
        {
            lightWeightDataObject.File = File?.ToBase64();
            lightWeightDataObject.File_FileName = $"{File?.Name}{File?.Extension}";
        }

        return lightWeightDataObject;
    }

    /// <summary>
    /// Carries the identifying fields only, never file content.
    /// </summary>
    public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile ToLightWeightDataObject()
    {
        var lightWeightDataObject = new DataObjects.ParameterForFile()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        return lightWeightDataObject;
    }

    /// <summary>
    /// Always includes the file as base64; File_FileName is an empty string when no file is set.
    /// </summary>
    public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile ToDataObject()
    {
        var dataObject = new DataObjects.ParameterForFile()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            File = File?.ToBase64(),
            File_FileName = $"{File?.Name}{File?.Extension}"

        };
        return dataObject;
    }

    public void UpdateFromDataObject(global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile from)
    {
        // Batch mode groups the updates below and is ended in the finally block even if decoding
        // throws.
        StartBatchMode();
        try
        {
            // A null field in the source keeps the current value. Id and SortKey are not taken
            // over.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            // An empty or missing File in the source clears the file.
            UpdateFileAsBase64(from.File, from.File_FileName);
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Returns null for null or empty input and for any parse error, which is logged together with
    /// the JSON. Only Loid, CreatedOn, UpdatedOn and SortKey are read, so the result carries no Id
    /// or file.
    /// </summary>
    public static global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFile Deserialize(string json)
    {

        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new DataObjects.ParameterForFile()
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey")

            };
        }
        catch (Exception e)
        {
            Log.Error(e, $"{MethodBase.GetCurrentMethod().Fullname()}, json: {json}");
            return null;
        }

    }

    public override string EntityName => "parameter for file";

    public override string EntityTechnicalName => "ParameterForFile";

    public override bool IsModelData => false;
    public static string GetColumnNamesAsString(string prefix)
    {
        // With prefix "x", each column becomes e.g. "x.[Id]", and the entries are joined by
        // ToCommaSeparatedString.
        return (ColumnNames.Select(name =>
            $"{prefix}.[{name}]")).ToCommaSeparatedString();
    }

    public static ParameterForFile NewObject()
    {
        return Abstract.Object.NewObject<ParameterForFile>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // Null when the target is not an Abstract.Object.
        var inverseAttributeTargetId = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        // Without an attribute name, every object is used; otherwise only those whose column
        // equals the target's Id. Objects without Id are dropped. The key joins ToString and the
        // technical Id, and a duplicate key makes ToDictionary throw.
        return (string.IsNullOrEmpty(inverseAttributeName) ?
            AllObjects() :
            ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<ParameterForFile> AllObjects(DatabaseSettings settings = null)
    {
        return Abstract.Object.AllObjects<ParameterForFile>(settings);
    }

    public static IList<ParameterForFile> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows ordered by UpdatedOn and then Id. The knownUpTo condition lets a
        // caller page forward from the last row seen. The joins and conditions are inserted
        // verbatim, and "1=1" lets each appended condition start with its own connective such as
        // "and".
        return Abstract.Object.ObjectsUsingSql<ParameterForFile>($$"""
select top 10
    {{GetColumnNamesAsString("x")}} 
from 
    {{TableName}} x
    {{additionalJoins}}
where
    1=1
    {{additionalConditions}}
    {{GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}}
order by
    x.UpdatedOn asc,
    x.Id asc
""");
    }

    public static ParameterForFile ObjectById(int? id, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectById<ParameterForFile>(id, settings);
    }

    public static ParameterForFile ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectByLoid<ParameterForFile>(loid, settings);
    }

    public static ParameterForFile OwnObject()
    {
        return Abstract.Object.OwnObject<ParameterForFile>();
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, bool? value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, Guid? value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, DateTime? value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, int? value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, decimal? value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsByValue(string columnName, string value)
    {
        return Abstract.Object.ObjectsByValue<ParameterForFile>(columnName, value);
    }

    public static IList<ParameterForFile> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectsUsingSql<ParameterForFile>(sql, settings);
    }


    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes a null pattern.
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), new LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), condition, (OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A null order column becomes a null list instead of a one-element array.
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns is null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return Abstract.Object.BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns, tableNameInSql);
    }

    public static readonly string TableName = "ParameterForFile";
    /// <summary>
    /// Sets the order and names of the columns that GetColumnNamesAsString emits in AllObjects.
    /// </summary>
    public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "File" };
    public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "File" };
    /// <summary>
    /// Empty, matching the absence of any composition beyond File handled above.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[] { };
    public static readonly string IdentifyingAttributeName = "";
}
