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
// Base implementation of ParameterForFolder.
// Do not modify this file. Modify ParameterForFolder.cs.
// ========================================================================
public abstract class ParameterForFolderBase:  global::de.ixvivia.Charis.Objects.Abstract.Object
{
    public override string DbTableName { get { return TableName; } }
    public static readonly string TableName = "ParameterForFolder";
    public static readonly string[] ColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Folder"};
    // Including technical columns that users usually don't want to see.
    public static readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Folder"};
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
    public virtual void DeepCopyFrom(global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder? source, ProgressObserver? progressObserver = null)
    {
        // Inform observer.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // Deep-copy all data attributes.
        base.DeepCopyFrom(source);

        // Quiet mode covers the copy of Folder. The finally block always ends it, even if the copy
        // throws.
        StartQuietMode();
        try
        {
        // Deep-copy all object associations.
        Folder = source?.Folder;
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
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
			// The read fills the Folder holder from the database, and quiet mode keeps it from
			// marking an amendment.
			_ = Folder;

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
    protected ParameterForFolderBase()
	{
        v_Folder = new StringValue(this, "Folder");
	}
#endregion Initialization
#region Associations
	/// <summary>
	/// Folder is a plain string, so it is stored directly with no owned copy and no save of its
	/// own.
	/// </summary>
	public string? Folder { get { return v_Folder._Value; } set { v_Folder._Value = value; } }
	public StringValue v_Folder { get; }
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
        // The holder is checked directly, so reading the Folder property does not trigger a load.
        if (v_Folder.IsAmended()) return true;
        return false;
    }
#endregion Amending
#region (Re)Init
    public override void ReinitValues()
    {
        base.ReinitValues();
        // Resets the Folder holder after the base values.
        v_Folder.Reinit();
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
        // Folder is a plain column, so there is nothing further to delete with the record.
        base.DeleteCompositions();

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
        if (value.ContainsKey("Folder")) v_Folder.AssignValueQuietly(value["Folder"], "Folder");
    }

	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
        // The name must match the column name used in AddUpdateCommandParameters below.
        AddUpdateAssignment(assignments, "Folder");
	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);
        // The parameter name must match the assignment added in AddUpdateAssignments.
        AddDbParameter(parameters, "Folder", Folder);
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
                case "Folder":
                    // Folder takes the raw inner text; an empty element gives an empty string, not
                    // null.
                    Folder = nv;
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
        writer.WriteElement("Folder", Folder);
    }

#endregion XML
#region Light Weight Data Object
    // Returns a corresponding copy that can be passed to the client and processed further.
    public DataObjects.ParameterForFolder ToLightWeightDataObject()
    {
        return new DataObjects.ParameterForFolder {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Folder = Folder
        };
    }
    public DataObjects.ParameterForFolder ToDataObject()
    {
        return new DataObjects.ParameterForFolder {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Folder = Folder
        };
    }

    public void UpdateFromDataObject(DataObjects.ParameterForFolder from)
    {
        // Loid is applied here without a database write, unlike the XML path, which writes
        // straight away.
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        // Id and SortKey are not taken from the transfer object; only Loid, the timestamps and
        // Folder are applied.
        Folder = from.Folder;
    }
#endregion Light Weight Data Object
#region Shortcode
    public override string EntityName { get { return "parameter for folder"; } }
#endregion Shortcode
#region Static Operations on Column and Property Names
    // Generates the list of columns with a prefix.
    public static string GetColumnNamesAsString(string prefix)
    {
        // For prefix "x" this gives x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey],
        // x.[Folder], joined with commas.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
#endregion Static Operations on Column and Property Names

#region Static Operations
    // Creates a new object.
    public static ParameterForFolder NewObject()
    {
        return NewObject<ParameterForFolder>();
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
			? AllObjects<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>()
			: ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(inverseAttributeName, inverseAttributeTargetId))
			.Where(x => x.Id.HasValue)
			.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
	}
	
	public static IList<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder> AllObjects(DatabaseSettings? settings = null)
	{
		return AllObjects<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(settings);
	}

	public static IList<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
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
		return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(sql);
	}

	public static ParameterForFolder? ObjectById(int? id, DatabaseSettings? settings = null)
	{
		return ObjectById<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(id, settings);
	}

	public static ParameterForFolder? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
	{
		return ObjectByLoid<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(loid, settings);
	}

	public static ParameterForFolder OwnObject()
	{
		return OwnObject<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>();
	}

	public static IList<ParameterForFolder> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsByValue(string columnName, string? value)
	{
		return ObjectsByValue<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(columnName, value);
	}
	public static IList<ParameterForFolder> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
	{
		return ObjectsUsingSql<global::de.ixvivia.Charis.Objects.Objects.ParameterForFolder>(sql, settings);
	}
	
	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		// A value that is not a string becomes a null pattern.
		return BuildSelectStatement(typeof(ParameterForFolder), new LikeCondition(columnName, value as string));
	}
	public static string BuildSelectStatement(string columnName, object value)
	{
		return BuildSelectStatement(typeof(ParameterForFolder), new EqualCondition(new EqualColumn(columnName), value));
	}
	public static string BuildSelectStatement(SqlCondition condition)
	{
		return BuildSelectStatement(typeof(ParameterForFolder), condition, (OrderByColumn?)null);
	}
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns);
	}
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		// A null order column becomes a null list, not a list that holds null.
		return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
	}
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns);
	}
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns, tableNameInSql);
	}
#endregion Static Operations
}
