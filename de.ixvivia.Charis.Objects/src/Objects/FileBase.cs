/*
 * Maps rows of the File table onto a persistent object with four text fields (Name, Extension,
 * Size, Fullname) and a binary Content field, each held in a value wrapper created in the
 * constructor. The properties read and write through these wrappers, and the wrappers drive the
 * amended checks, reinitialisation, row loading and the column and parameter lists used for
 * updates. Content is read lazily: the regular column lists leave it out, and its getter or setter
 * fetches the full row on first use. The object also converts to and from XML, JSON and
 * DataObjects.File. The form-view and table-view conversions copy a field only when the view asks
 * for that attribute. Static helpers wrap the generic query and select-statement builders with
 * File as the type argument.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Data;
using System.Text.Json;
using System.Xml;
using static System.Reflection.MethodBase;
using System.Xml.Serialization;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class FileBase : Abstract.Object
{
    public static readonly string TableName = "File";

    public override string DbTableName
    {
        get
        {
            return "File";
        }
    }

    /// <summary>
    /// Columns loaded by the regular queries. They leave out Content, so a list of files can be
    /// fetched without the binary data and each Content is read on demand.
    /// </summary>
    public static readonly string[] ColumnNames =
    [
        "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","Extension","Size","Fullname"
    ];

    /// <summary>
    /// Identical to ColumnNames with Content appended, for reads that fetch the whole row.
    /// </summary>
    public static readonly string[] AllColumnNames =
    [
        "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","Extension","Size","Fullname","Content"
    ];

    public static readonly string[] CompositionPropertyNames = new string[0];

    /// <summary>
    /// Fullname is already a string, so a non-null Fullname is returned as it is. Otherwise the
    /// base class text is used.
    /// </summary>
    public override string ToString()
    {
        if (Fullname != null)
            return Fullname.ToString();
        return base.ToString();
    }

    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Copies the base state first and then the five File fields in quiet mode. A null source makes
    /// every field null. Reading source.Content may make the source fetch its full row from the
    /// database. The observer message is the source's text, or an empty string when source is null.
    /// </summary>
    public virtual void DeepCopyFrom(File source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage("" + source);
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            Name = source?.Name;
            Extension = source?.Extension;
            Size = source?.Size;
            Fullname = source?.Fullname;
            Content = source?.Content;
        }
        finally
        {
            StopQuietMode();
        }
    }





    /// <summary>
    /// Reads every property once inside quiet mode. The only read with a side effect shown here is
    /// Content: when it is null and ReadAllColumns is false, the read fetches the full row. The
    /// time taken is logged in the finally block, so it is logged even when loading throws.
    /// </summary>
    public override void DeepLoad()
    {
        var t0 = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            if (!Id.HasValue) doNothing();
            if (!Loid.HasValue) doNothing();
            if (!CreatedOn.HasValue) doNothing();
            if (!UpdatedOn.HasValue) doNothing();
            if (!SortKey.HasValue) doNothing();
            if (Name == null) doNothing();
            if (Extension == null) doNothing();
            if (Size == null) doNothing();
            if (Fullname == null) doNothing();
            if (Content == null) doNothing();
        }
        finally
        {
            StopQuietMode();
            var m = GetCurrentMethod();
            if (m != null)
                Log.LogDuration(m, t0, "" + this);
        }
    }





    /// <summary>
    /// Each wrapper is bound to this object under the same column name that the update, load and
    /// XML code use. Those names must stay identical in every place they appear.
    /// </summary>
    protected FileBase() : base()
    {
        v_Name = new StringValue(this, "Name", false);
        v_Extension = new StringValue(this, "Extension", false);
        v_Size = new StringValue(this, "Size", false);
        v_Fullname = new StringValue(this, "Fullname", false);
        v_Content = new BytesValue(this, "Content", false);
    }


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

    public StringValue v_Name { get; }
    public string Extension
    {
        get
        {
            return v_Extension._Value;
        }
        set
        {
            v_Extension._Value = value;
        }
    }

    public StringValue v_Extension { get; }
    public string Size
    {
        get
        {
            return v_Size._Value;
        }
        set
        {
            v_Size._Value = value;
        }
    }

    public StringValue v_Size { get; }
    public string Fullname
    {
        get
        {
            return v_Fullname._Value;
        }
        set
        {
            v_Fullname._Value = value;
        }
    }

    public StringValue v_Fullname { get; }

    public static readonly string IdentifyingAttributeName = "Fullname";
    /// <summary>
    /// Lazy getter. A stored non-null value is returned at once. A null value after a full-row read
    /// is a real null and is returned as such. Otherwise the flag is set before ReadFromDatabase,
    /// so a row that still has no Content does not trigger another read.
    /// </summary>
    public byte[] Content
    {
        get
        {
            if (v_Content._Value != null)
                return v_Content._Value;
            if (ReadAllColumns)
                return v_Content._Value;

            ReadAllColumns = true;
            ReadFromDatabase();
            OnAmended();

            return v_Content._Value;
        }
        // The setter first performs the full-row read if none has happened yet, and only then
        // assigns. The read cannot overwrite the new value afterwards, and because ReadAllColumns
        // is then true, an assigned null is not later replaced by the stored bytes through the
        // getter.
        set
        {
            if (!ReadAllColumns)
            {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }
            v_Content._Value = value;
        }
    }

    public BytesValue v_Content { get; }
    public override void OnAmended()
    {

        base.OnAmended();
    }

    /// <summary>
    /// Short-circuits on the first amended value, checking the base object before the five File
    /// fields.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
            return true;
        if (v_Name.IsAmended()) return true;
        if (v_Extension.IsAmended()) return true;
        if (v_Size.IsAmended()) return true;
        if (v_Fullname.IsAmended()) return true;
        if (v_Content.IsAmended()) return true;
        return false;
    }



    /// <summary>
    /// Base values are reinitialised first, then each File wrapper.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();

        v_Name.Reinit();
        v_Extension.Reinit();
        v_Size.Reinit();
        v_Fullname.Reinit();
        v_Content.Reinit();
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





    /// <summary>
    /// Only keys present in the dictionary are assigned, so a partial row (for example one without
    /// Content) leaves the other fields unchanged. The assignments are quiet.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
        if (value.ContainsKey("Extension")) v_Extension.AssignValueQuietly(value["Extension"], "Extension");
        if (value.ContainsKey("Size")) v_Size.AssignValueQuietly(value["Size"], "Size");
        if (value.ContainsKey("Fullname")) v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname");
        if (value.ContainsKey("Content")) v_Content.AssignValueQuietly(value["Content"], "Content");
    }

    /// <summary>
    /// Column names here must match the parameter names added in AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "Extension");
        AddUpdateAssignment(assignments, "Size");
        AddUpdateAssignment(assignments, "Fullname");
        AddUpdateAssignment(assignments, "Content");
    }

    /// <summary>
    /// Passing Content reads the property, which can fetch the full row before the update runs, so
    /// the stored bytes are written back unchanged unless they were replaced.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "Extension", Extension);
        AddDbParameter(parameters, "Size", Size);
        AddDbParameter(parameters, "Fullname", Fullname);
        AddDbParameter(parameters, "Content", Content);
    }


    /// <summary>
    /// Applies child elements by name inside quiet mode, and runs ExecuteSubsequentTasks once after
    /// all children are processed. Unknown element names are ignored.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var innerText = childNode.InnerText;
                var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        // Empty text gives a null Loid. Other text must be a valid Guid, or the
                        // constructor throws.
                        Loid = String.IsNullOrEmpty(innerText) ? (Guid?)null : new Guid(innerText);
                        // The object is written immediately after its Loid changes. The return
                        // value is discarded.
                        _ = UpdateObjectInDatabase();
                        break;
                    case "Name":
                        Name = innerText;
                        break;
                    case "Extension":
                        Extension = innerText;
                        break;
                    case "Size":
                        Size = innerText;
                        break;
                    case "Fullname":
                        Fullname = innerText;
                        break;
                    case "Content":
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
    /// Writes the elements in the same order as the column lists, after the base elements.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Name", Name);
        writer.WriteElement("Extension", Extension);
        writer.WriteElement("Size", Size);
        writer.WriteElement("Fullname", Fullname);
        writer.WriteElement("Content", Content);
    }




    /// <summary>
    /// Base identity fields are always copied. The other fields are copied only if the form view,
    /// loaded from the model database, needs data for the attribute with the matching Loid on the
    /// fixed entity. Without a view or attributes, only the base fields are returned. The check
    /// runs before Content is read, so the lazy load happens only when the view needs Content.
    /// </summary>
    public DataObjects.File ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.File()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };

        if (formView == null) return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("5bfbd03d-9d7e-43b1-9baf-6dcdbb9c39b8")
            , DatabaseSettings.ModelDatabase)?.Attributes;

        if (attributes == null || !attributes.Any()) return result;

        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d5645ba6-3e51-4b23-b321-1a7c186a12f3"))))) result.Name = Name;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("7e5a9179-2357-404d-b180-a81511c22534"))))) result.Extension = Extension;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("621c058b-d9b4-428b-9fad-7e4dd200f60f"))))) result.Size = Size;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("c196a5eb-f30c-43d4-a403-34a3c39117e6"))))) result.Fullname = Fullname;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("52c2978a-5a75-4836-936d-fa895bd063e1"))))) result.Content = Content;

        return result;
    }
    /// <summary>
    /// Same selection as the form-view conversion, driven by a table view.
    /// </summary>
    public DataObjects.File ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.File()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };

        if (tableView == null) return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("5bfbd03d-9d7e-43b1-9baf-6dcdbb9c39b8")
            , DatabaseSettings.ModelDatabase)?.Attributes;

        if (attributes == null || !attributes.Any()) return result;

        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d5645ba6-3e51-4b23-b321-1a7c186a12f3"))))) result.Name = Name;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("7e5a9179-2357-404d-b180-a81511c22534"))))) result.Extension = Extension;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("621c058b-d9b4-428b-9fad-7e4dd200f60f"))))) result.Size = Size;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("c196a5eb-f30c-43d4-a403-34a3c39117e6"))))) result.Fullname = Fullname;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("52c2978a-5a75-4836-936d-fa895bd063e1"))))) result.Content = Content;

        return result;
    }
    /// <summary>
    /// Besides the base fields it carries only Fullname, the identifying attribute, and never
    /// touches Content, so it does not trigger a full-row read.
    /// </summary>
    public DataObjects.File ToLightWeightDataObject()
    {
        var result = new DataObjects.File()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Fullname = this.Fullname,
        };
        return result;
    }
    /// <summary>
    /// Reading Content here can fetch the full row from the database.
    /// </summary>
    public DataObjects.File ToDataObject()
    {
        return new()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
            Extension = this.Extension,
            Size = this.Size,
            Fullname = this.Fullname,
            Content = this.Content,

        };
    }

    /// <summary>
    /// Loid, CreatedOn and UpdatedOn keep their current values when the incoming value is null. The
    /// five File fields are overwritten even with null. SortKey is not taken over. Batch mode wraps
    /// the assignments, and the finally block always ends it.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.File from)
    {
        StartBatchMode();
        try
        {
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Name = from.Name;
            Extension = from.Extension;
            Size = from.Size;
            Fullname = from.Fullname;
            Content = from.Content;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Returns null for null or empty input and for any parse failure, which is logged together
    /// with the raw JSON. Id and Content are not read from the JSON.
    /// </summary>
    public static DataObjects.File Deserialize(string json)
    {
        if (String.IsNullOrEmpty(json)) return null;
        try
        {
            using var doc = JsonDocument.Parse(json);
            var root = doc.RootElement;

            return new()
            {
                Loid = root.GetGuidValue(nameof(Loid)),
                CreatedOn = root.GetInstantValue(nameof(CreatedOn)),
                UpdatedOn = root.GetInstantValue(nameof(UpdatedOn)),
                SortKey = root.GetIntegerValue(nameof(SortKey)),
                Name = root.GetStringValue(nameof(Name)),
                Extension = root.GetStringValue(nameof(Extension)),
                Size = root.GetStringValue(nameof(Size)),
                Fullname = root.GetStringValue(nameof(Fullname)),
            };
        }
        catch (Exception e)
        {
            Log.Error(e, GetCurrentMethod()?.Fullname() + ", json: " + json);
        }
        return null;
    }






    public override string EntityName
    {
        get
        {
            return "file";
        }
    }

    public override string EntityTechnicalName
    {
        get
        {
            return "File";
        }
    }

    /// <summary>
    /// File rows count as instance data, while the views and entity used in the lightweight
    /// conversions are loaded from the model database.
    /// </summary>
    public override bool IsModelData
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// With prefix "x" this yields the nine regular columns in the form x.[Id], x.[Loid] and so on,
    /// comma-separated, without Content.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }


    public static File NewObject()
    {
        return NewObject<File>();
    }

    /// <summary>
    /// With no inverse attribute name it maps every File. Otherwise it maps the files whose given
    /// column equals the target's Id. Objects without an Id are skipped, so the fallback 0 is never
    /// used. Each key is the file's text (its Fullname) followed by its Id string, which separates
    /// files that share a Fullname. Any duplicate key would make ToDictionary throw.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<File>() : ObjectsByValue<File>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }


    public static IList<File> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<File>(settings);
    }
    /// <summary>
    /// Returns at most ten rows, oldest UpdatedOn first with Id as tie-breaker, after the rows
    /// excluded by the known-up-to condition for the given time and Id. The "1=1" lets
    /// additionalConditions be appended as further "and" clauses. The join and condition strings
    /// are inserted verbatim.
    /// </summary>
    public static IList<File> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        return ObjectsUsingSql<File>($@"select top 10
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


    public static File ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<File>(id, settings);
    }

    public static File ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<File>(loid, settings);
    }

    public static File OwnObject()
    {
        return OwnObject<File>();
    }

    /// <summary>
    /// These overloads differ only in the value's type, and each forwards to the generic lookup for
    /// File.
    /// </summary>
    public static IList<File> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<File>(columnName, value);
    }
    public static IList<File> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<File>(columnName, value);
    }
    public static IList<File> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<File>(columnName, value);
    }
    public static IList<File> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<File>(columnName, value);
    }
    public static IList<File> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<File>(columnName, value);
    }
    public static IList<File> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<File>(columnName, value);
    }

    public static IList<File> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<File>(sql, settings);
    }



    /// <summary>
    /// A value that is not a string reaches LikeCondition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(File), new SqlHelper.LikeCondition(columnName, value as string), false);
    }
    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(File), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value), false);
    }
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
    {
        return BuildSelectStatement(typeof(File), condition, null, false);
    }
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(File), condition, orderByColumns, null, false);
    }
    /// <summary>
    /// A single order column is wrapped in a one-element array, and null stays null.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
    {
        return BuildSelectStatement(typeof(File), condition,
         orderByColumns == null ? null : new SqlHelper.OrderByColumn[] { orderByColumns }, name, false);
    }
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(File), condition, orderByColumns, null, false);
    }
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(File), condition, orderByColumns, tableNameInSql, false);
    }
}
