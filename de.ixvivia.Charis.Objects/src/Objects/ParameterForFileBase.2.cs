#nullable enable

// ==========================================================================
// This file contains common boilerplate code for all classes similar to Object.
// Do not modify this file.
// ==========================================================================
using System.Collections;
using System.Reflection;
using System.Data.Common;
using System.Globalization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using DataObjects = de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.Charis.Objects.Objects;

// ========================================================================
// Base implementation of ParameterForFile.
// Do not modify this file. Modify ParameterForFile.cs.
// ========================================================================
public abstract class ParameterForFileBase:  global::de.ixvivia.Charis.Objects.Abstract.Object
{
    public override string DbTableName { get { return TableName; } }
    public static readonly string TableName = "ParameterForFile";
    public static readonly string[] ColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","File"};
    // Including technical columns that users usually don't want to see.
    public static readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","File"};
    public static readonly string[] CompositionPropertyNames = {};
    public static readonly string IdentifyingAttributeName = "";

    // Adds up this object and all other objects that create a database write transaction when they are written to the database.
    // Must remain in sync with instructions in the designer model code generation.
    public int GetCompositionObjectsCount()
    {
        // Only this record is counted, matching the empty CompositionPropertyNames list.
        var count = 1;

        return count;
    }
    // Deep-copy this object and all other objects this one refers to from source.
    public virtual void DeepCopyFrom(global::de.ixvivia.Charis.Objects.Objects.ParameterForFile? source, ProgressObserver? progressObserver = null)
    {
        // Inform observer.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // Deep-copy all data attributes.
        base.DeepCopyFrom(source);

        // Quiet mode covers the association copy. The finally block always ends it, even if the
        // copy throws; otherwise the object would stay quiet.
        StartQuietMode();
        try
        {
        // Deep-copy all object associations.
        File = source?.File;
        }
        finally
        {
            StopQuietMode();
        }
    }
    // Fetches all scalar values from the database.
    public override void DeepLoad()
    {
        var startTime = DateTime.Now;
        base.DeepLoad();

        StartQuietMode();
        try
        {
            // Each read goes through the property getter and fills its value holder. The discards
            // keep those reads without storing anything, and quiet mode stops them from counting
            // as amendments.
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
			// File loads itself.
            if (File?.Content != null) {}

        }
        finally
        {
            StopQuietMode();
            var method = MethodBase.GetCurrentMethod();
            if (method != null) Log.LogDuration(method, startTime, ToString());
        }
    }
#region Initialization
    // Inits all value exporters.
    protected ParameterForFileBase()
	{
        v_File = new FileValue(this, "File");
	}
#endregion Initialization
#region Associations
	/// <summary>
	/// Null only clears the holder and writes nothing. A value equal to the one held returns early,
	/// so nothing is copied or saved. Any other value is copied into a File this record owns, so
	/// the record never holds the caller's instance.
	/// </summary>
	public File? File { get { return v_File._Value; } set {
            if (value is null) {
                v_File._Value = null;
                return;
            }
            if (v_File._Value != null && v_File._Value.Equals(value)) {
                return;
            }
            var valueHolder = v_File;
            // The owned File is created only on the first non-null assignment. Later assignments
            // reuse that same instance, so it keeps its identity and Id.
            if (valueHolder._Value is null) valueHolder._Value = NewObject<global::de.ixvivia.Charis.Objects.Objects.File>();
            // Copies the content rather than storing the reference, so later changes to the
            // caller's File are not seen here.
            v_File._Value.DeepCopyFrom(value);
            // Save it without triggering an update for the containing object.
            v_File._Value.WriteToDatabase(true);
        } }
    /// <summary>
    /// Sets the File holder from a path on disk, not from a File object.
    /// </summary>
    public string? File_AsFilePath { set { v_File.ValueAsFilePath = value; } }
	public FileValue v_File { get; }
#endregion Associations
#region Amending
    public override void OnAmended()
    {
        base.OnAmended();
    }
    // Returns whether the properties of this or one of its associations have been amended by user.
    // If not, its write- and updater methods won't do anything.
    public override bool IsAmended()
    {
        // Shallow: Dereferencing 'this' is not sufficient, value holders need to be accessed directly to avoid iteration and multiple checks for property presence.
        if (base.IsAmended()) return true;
        // The holder is checked directly, so reading the File property does not trigger a load.
        if (v_File.IsAmended()) return true;
        return false;
    }
#endregion Amending
#region (Re)Init
    public override void ReinitValues()
    {
        base.ReinitValues();
        // Resets the File holder after the base values, so the association is reinitialised as
        // well.
        v_File.Reinit();
    }
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();

    }
#endregion (Re)Init
#region Composition
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        // The owned File is deleted together with the record that holds it.
        File?.DeleteInDatabase();

    }
    protected override void RefreshDynamicValues()
    {
        // Do the super stuff.
        base.RefreshDynamicValues();
    }
#endregion Composition
#region Persistence
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys that are present are assigned; missing ones keep their current value.
        // Assigning quietly does not mark the record as amended.
        if (value.ContainsKey("File")) v_File.AssignValueQuietly(value["File"], "File");
    }

	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
        // The name must match the column name used in AddUpdateCommandParameters below.
        AddUpdateAssignment(assignments, "File");
	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);
        // The parameter name must match the assignment added in AddUpdateAssignments.
        AddDbParameter(parameters, "File", File);
	}
#endregion Persistence
#region XML
    // Read properties from XML.
    public override void UpdateFromXml(System.Xml.XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
        // Global (deeply nested) associations are passing around an author object.
        // This object keeps track of the local IDs, global IDS and time stamps of the all objects during a data exchange transaction.
        // For that it assigns the list of objects on the node.
        // This is in particular important for certain types of objects like resources, because they need their time stamp and local id during the update.
        List<global::de.ixvivia.Charis.Objects.Abstract.Object> uaa;

        // Retrieve values from XML.
        foreach (System.Xml.XmlNode n in node.ChildNodes) {

            var nv = n.InnerText;
            var lo = n.Attributes?["Loid"]?.Value;
            switch (n.Name) {
                case "Loid":
                    // Empty text gives a null Loid, while any other text must parse as a Guid or
                    // construction throws. The record is written at once, before later child nodes
                    // are handled.
                    Loid = !string.IsNullOrEmpty(nv) ? new Guid(nv) : null;
                    UpdateObjectInDatabase();
                    break;
                case "File":
                    // File builds its own instance from the node, and the setter then copies it
                    // into the owned File and saves that.
                    File = global::de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(n);
                    break;
            }
        }
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);
        // The element name must match the case label read by UpdateFromXml.
        writer.WriteElement("File", File);
    }

#endregion XML
#region Light Weight Data Object
    // Returns a corresponding copy that can be passed to the client and processed further.
    public DataObjects.ParameterForFile ToLightWeightDataObject()
    {
        return new DataObjects.ParameterForFile {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            File = File?.ToBase64()
        };
    }
    public DataObjects.ParameterForFile ToDataObject()
    {
        return new DataObjects.ParameterForFile {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            File = File?.ToBase64()
        };
    }

    public void UpdateFromDataObject(DataObjects.ParameterForFile from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        // An existing File is updated in place and keeps its stored identity. Without one, a new
        // File is built from the base64 text.
        File = File is not null ? File.UpdateFromBase64(from.File) : global::de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.File);
    }
#endregion Light Weight Data Object
#region Shortcode
    public override string EntityName { get { return "parameter for file"; } }
#endregion Shortcode
#region Static Operations on Column and Property Names
    // Generates the list of columns with a prefix.
    public static string GetColumnNamesAsString(string prefix)
    {
        // For prefix "x" this gives x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey],
        // x.[File], joined with commas.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
#endregion Static Operations on Column and Property Names

#region Static Operations
    // Creates a new object.
    public static ParameterForFile NewObject()
    {
        return NewObject<ParameterForFile>();
    }

	// Returns key to ID map of all existing objects based on the key attribute defined in the model (if given) or its LOID.
	// If given, the inverse attribute reference to Container restricts the map to those objects, which are assigned to Container.
	public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
	{
		// A target that is not an Object, or is null, yields a null id for the lookup.
		var inverseAttributeTargetId = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
		// The key joins the display text with the technical id, so two records with the same text
		// still get distinct keys. Records without an Id are left out.
		return (string.IsNullOrEmpty(inverseAttributeName)
			? AllObjects<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>()
			: ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(inverseAttributeName, inverseAttributeTargetId))
			.Where(x => x.Id.HasValue)
			.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
	}
	
	public static IList<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile> AllObjects(DatabaseSettings? settings = null)
	{
		return AllObjects<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(settings);
	}

	public static IList<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
	{
		// "1=1" lets additionalConditions and the known-up-to condition each begin with "and".
		// Sorting by UpdatedOn and then Id gives a stable order when paging from a known point.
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
		return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(sql);
	}

	public static ParameterForFile? ObjectById(int? id, DatabaseSettings? settings = null)
	{
		return ObjectById<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(id, settings);
	}

	public static ParameterForFile? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
	{
		return ObjectByLoid<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(loid, settings);
	}

	public static ParameterForFile OwnObject()
	{
		return OwnObject<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>();
	}

	public static IList<ParameterForFile> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsByValue(string columnName, string? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(columnName, value);
	}
	public static IList<ParameterForFile> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
	{
		return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.ParameterForFile>(sql, settings);
	}
	
	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		// A value that is not a string becomes a null pattern.
		return BuildSelectStatement(typeof(ParameterForFile), new LikeCondition(columnName, value as string));
	}
	public static string BuildSelectStatement(string columnName, object value)
	{
		return BuildSelectStatement(typeof(ParameterForFile), new EqualCondition(new EqualColumn(columnName), value));
	}
	public static string BuildSelectStatement(SqlCondition condition)
	{
		return BuildSelectStatement(typeof(ParameterForFile), condition, (OrderByColumn?)null);
	}
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns);
	}
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		// A null order column becomes a null list, not a list that holds null.
		return BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
	}
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns);
	}
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		return BuildSelectStatement(typeof(ParameterForFile), condition, orderByColumns, tableNameInSql);
	}
#endregion Static Operations
}
