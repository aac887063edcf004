/*
 * Maps one row of the ColumnConfiguration table onto an object whose seven own columns each live
 * in a typed value wrapper, with public properties reading and writing through those wrappers. The
 * overrides extend each hook of the Charis base object by calling the base version first and then
 * handling the seven own columns. These hooks cover change tracking, re-initialisation, loading
 * from a persistent value dictionary, building update assignments and parameters, and XML read and
 * write. Static members wrap the generic base queries and SQL builders with the concrete type
 * ColumnConfiguration. Column name strings must match across the constructor, the dictionary keys,
 * the update lists, the XML element names and ColumnNames.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Interfaces;

//COMPLETE-FILE:COMPLETE, CUSTOM and NEW gets replaced by GEN.
//GEN: begin of file generated. if you dont want this file being updated anymore by history remove above key-word.

namespace de.ixvivia.FirewallManager.Objects.Objects
{

/// <summary>
/// Class ColumnConfigurationBase which represents the data object table 
/// <i>ColumnConfiguration</i> in the database.
/// Custom sub class of <see cref = "de.ixvivia.Charis.Objects.Abstract.Object" />
/// </summary>
public abstract class ColumnConfigurationBase : de.ixvivia.Charis.Objects.Abstract.Object
{
	/// <summary>
	/// Name of the table in the database
	/// </summary>
	public override string DbTableName => "ColumnConfiguration";

	/// <summary>
	/// Returns a fixed 1; CompositionPropertyNames is empty, so no composition counts are added on
	/// top.
	/// </summary>
	public int GetCompositionObjectsCount()
	{
		var objectsCount = 1;

		return objectsCount;
	}

	/// <summary>
	/// Copies the base columns and then the seven own columns from source; a null source sets every
	/// own column to null through the null-conditional reads.
	/// </summary>
	public virtual void DeepCopyFrom(ColumnConfiguration source, ProgressObserver progressObserver = null)
	{
        // The progress step is counted before any copying, so it is reported even if a later
        // assignment throws; the message is null when source is null.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
		// StopQuietMode sits in the finally block, so whatever StartQuietMode switches on is
		// switched off again even when a setter throws.
		StartQuietMode();
		try
		{
			UserLoid = source?.UserLoid;
			TableLoid = source?.TableLoid;
			Fieldname = source?.Fieldname;
			Width = source?.Width;
			UserName = source?.UserName;
			EntityNameOfTableView = source?.EntityNameOfTableView;
			TableViewName = source?.TableViewName;
		}
		finally
		{
			StopQuietMode();
		}
	}

    /// <summary>
    /// Loads the object via the base class inside StartQuietMode/StopQuietMode and logs how long
    /// the call took.
    /// </summary>
    public override void DeepLoad()
	{
		// Taken before base.DeepLoad so the logged duration includes the base loading; the log
		// call is in finally, so it is written on failure too.
		var startTime = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{
			if (Id == null)
			{
			}
			if (Loid == null)
			{
			}
			if (CreatedOn == null)
			{
			}
			if (UpdatedOn == null)
			{
			}
			if (SortKey == null)
			{
			}
			if (UserLoid == null)
			{
			}
			if (TableLoid == null)
			{
			}
			if (Fieldname == null)
			{
			}
			if (Width == null)
			{
			}
			if (UserName == null)
			{
			}
			if (EntityNameOfTableView == null)
			{
			}
			if (TableViewName == null)
			{
			}
		}
		finally
		{
			StopQuietMode();
			Logging.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
		}
	}

	/// <summary>
	/// Default constructor for ColumnConfigurationBase. 
	/// </summary>
	protected ColumnConfigurationBase() :
				base()
	{
		// Each wrapper gets this object as owner and a column name; these names are the same
		// strings used as dictionary keys, update assignment names, parameter names and XML
		// element names below.
		this.v_UserLoid = new GuidValue(this, "UserLoid");
		this.v_TableLoid = new GuidValue(this, "TableLoid");
		this.v_Fieldname = new StringValue(this, "Fieldname");
		this.v_Width = new IntegerValue(this, "Width");
		this.v_UserName = new StringValue(this, "UserName");
		this.v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView");
		this.v_TableViewName = new StringValue(this, "TableViewName");
	}

	#region Table Columns

	/// <summary>
	/// Holds the value of the table column UserLoid.
	/// </summary>
	public Guid? UserLoid
	{
		get => v_UserLoid._Value;
		// Writes through all the own column setters lock on this object, so concurrent assignments
		// are serialized, while reads through the getters take no lock.
		set { lock (this) { v_UserLoid._Value = value; } }
	}
	public GuidValue v_UserLoid { get; }

	/// <summary>
	/// Holds the value of the table column TableLoid.
	/// </summary>
	public Guid? TableLoid
	{
		get => v_TableLoid._Value;
		set { lock (this) { v_TableLoid._Value = value; } }
	}
	public GuidValue v_TableLoid { get; }

	/// <summary>
	/// Holds the value of the table column Fieldname.
	/// </summary>
	public string Fieldname
	{
		get => v_Fieldname._Value;
		set { lock (this) { v_Fieldname._Value = value; } }
	}
	public StringValue v_Fieldname { get; }

	/// <summary>
	/// Holds the value of the table column Width.
	/// </summary>
	public int? Width
	{
		get => v_Width._Value;
		set { lock (this) { v_Width._Value = value; } }
	}
	public IntegerValue v_Width { get; }

	/// <summary>
	/// Holds the value of the table column UserName.
	/// </summary>
	public string UserName
	{
		get => v_UserName._Value;
		set { lock (this) { v_UserName._Value = value; } }
	}
	public StringValue v_UserName { get; }

	/// <summary>
	/// Holds the value of the table column EntityNameOfTableView.
	/// </summary>
	public string EntityNameOfTableView
	{
		get => v_EntityNameOfTableView._Value;
		set { lock (this) { v_EntityNameOfTableView._Value = value; } }
	}
	public StringValue v_EntityNameOfTableView { get; }

	/// <summary>
	/// Holds the value of the table column TableViewName.
	/// </summary>
	public string TableViewName
	{
		get => v_TableViewName._Value;
		set { lock (this) { v_TableViewName._Value = value; } }
	}
	public StringValue v_TableViewName { get; }

	#endregion

	#region Implementation of abstract methods from superclass

	public override void OnAmended()
	{
		base.OnAmended();
	}

	public override bool IsAmended()
	{
		// Checks the base columns first and stops at the first amended wrapper; false is returned
		// only when the base and all seven wrappers report no change.
		if (base.IsAmended()) return true;
		if (v_UserLoid.IsAmended()) return true;
		if (v_TableLoid.IsAmended()) return true;
		if (v_Fieldname.IsAmended()) return true;
		if (v_Width.IsAmended()) return true;
		if (v_UserName.IsAmended()) return true;
		if (v_EntityNameOfTableView.IsAmended()) return true;
		if (v_TableViewName.IsAmended()) return true;
		
		return false;
	}

	public override void ReinitValues()
	{
		// Re-initialises base values before the seven own wrappers, keeping the same base-then-own
		// order used by the other hooks.
		base.ReinitValues();
		this.v_UserLoid.Reinit();
		this.v_TableLoid.Reinit();
		this.v_Fieldname.Reinit();
		this.v_Width.Reinit();
		this.v_UserName.Reinit();
		this.v_EntityNameOfTableView.Reinit();
		this.v_TableViewName.Reinit();
	}

	public override void ResetTransientValues()
	{
		// No own column is transient, so only the base reset runs.
		base.ResetTransientValues();
		// Reset transient values
	}

	protected override void WriteSingleValueCompositions()
	{
		base.WriteSingleValueCompositions();
		// Nothing to do, because this table not contains single value compositions
	}

	protected override void DeleteCompositions()
	{
		// Delete compositions
		base.DeleteCompositions();
	}

	protected override void RefreshDynamicValues()
	{
		base.RefreshDynamicValues();
		// Nothing to refresh
	}

	/// <summary>
	/// A key absent from the dictionary leaves that column untouched, which differs from a key
	/// present with a null value; for example a dictionary holding only "Width" changes Width and
	/// nothing else.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		base.UpdateObjectFromPersistentValues(value);
		if (value.ContainsKey("UserLoid")) v_UserLoid.AssignValueQuietly(value["UserLoid"], "UserLoid");
		if (value.ContainsKey("TableLoid")) v_TableLoid.AssignValueQuietly(value["TableLoid"], "TableLoid");
		if (value.ContainsKey("Fieldname")) v_Fieldname.AssignValueQuietly(value["Fieldname"], "Fieldname");
		if (value.ContainsKey("Width")) v_Width.AssignValueQuietly(value["Width"], "Width");
		if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
		if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
		if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
	}

	protected override void AddUpdateAssignments(List<string> assignments)
	{
		// Each column added here must also get a parameter in AddUpdateCommandParameters, because
		// both lists use the same column name.
		base.AddUpdateAssignments(assignments);
		AddUpdateAssignment(assignments, "UserLoid"); // v_UserLoid
		AddUpdateAssignment(assignments, "TableLoid"); // v_TableLoid
		AddUpdateAssignment(assignments, "Fieldname"); // v_Fieldname
		AddUpdateAssignment(assignments, "Width"); // v_Width
		AddUpdateAssignment(assignments, "UserName"); // v_UserName
		AddUpdateAssignment(assignments, "EntityNameOfTableView"); // v_EntityNameOfTableView
		AddUpdateAssignment(assignments, "TableViewName"); // v_TableViewName
	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		// Parameters are named by the same strings as the assignments above and carry the current
		// property values, null included.
		base.AddUpdateCommandParameters(parameters);
		AddDbParameter(parameters, "UserLoid", UserLoid);
		AddDbParameter(parameters, "TableLoid", TableLoid);
		AddDbParameter(parameters, "Fieldname", Fieldname);
		AddDbParameter(parameters, "Width", Width);
		AddDbParameter(parameters, "UserName", UserName);
		AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
		AddDbParameter(parameters, "TableViewName", TableViewName);
	}
	#endregion

	#region Implementation of interface IDataObject

        /// <summary>
        /// Reads child elements by name after the base has processed the node; elements with other
        /// names are ignored here.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		foreach (XmlNode n in node.ChildNodes)
		{
			var str = n.InnerText;
			switch (n.Name)
			{
				case "UserLoid":
					// An empty element gives null; malformed text makes the Guid constructor throw
					// a FormatException and stops processing of the remaining children.
					UserLoid = string.IsNullOrEmpty(str) ? (Guid?)null : new Guid(str);
					break;
				case "TableLoid":
					TableLoid = string.IsNullOrEmpty(str) ? (Guid?)null : new Guid(str);
					break;
				case "Fieldname":
					// Unlike the Guid and int columns, an empty element yields an empty string
					// here rather than null, and the same holds for UserName,
					// EntityNameOfTableView and TableViewName.
					Fieldname = str;
					break;
				case "Width":
					// Parsed with the invariant culture, so "120" gives 120 regardless of locale;
					// an empty element gives null, while text such as "12.5" or a value beyond int
					// range throws.
					Width = string.IsNullOrEmpty(str) ? (int?)null : int.Parse(str, CultureInfo.InvariantCulture);
					break;
				case "UserName":
					UserName = str;
					break;
				case "EntityNameOfTableView":
					EntityNameOfTableView = str;
					break;
				case "TableViewName":
					TableViewName = str;
					break;
			}
		}
	}

	public override void WriteXml(XmlWriter writer)
	{
		// The element names written here are the cases read by UpdateFromXml, so output of this
		// method can be read back into an object.
		base.WriteXml(writer);
		writer.WriteElement("UserLoid", UserLoid);
		writer.WriteElement("TableLoid", TableLoid);
		writer.WriteElement("Fieldname", Fieldname);
		writer.WriteElement("Width", Width);
		writer.WriteElement("UserName", UserName);
		writer.WriteElement("EntityNameOfTableView", EntityNameOfTableView);
		writer.WriteElement("TableViewName", TableViewName);
	}

	#endregion

    #region Convert to data transfer object
	/// <summary>
	/// Builds a separate DataObjects.ColumnConfiguration carrying the five base columns and the
	/// seven own columns as plain values, without the value wrappers.
	/// </summary>
	public DataObjects.ColumnConfiguration ToDataObject()
	{
		return new DataObjects.ColumnConfiguration
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			UserLoid = UserLoid,
			TableLoid = TableLoid,
			Fieldname = Fieldname,
			Width = Width,
			UserName = UserName,
			EntityNameOfTableView = EntityNameOfTableView,
			TableViewName = TableViewName
		};
	}
	#endregion

	#region Entity name
	/// <summary>
	/// A fixed display name, independent of DbTableName and TableName.
	/// </summary>
	public override string EntityName => "Spaltenkonfiguration (Core)";
	#endregion

	#region Static members

	/// <summary>
	/// Name of the database table in MsSql database holding data for this object type
	/// </summary>
	public static readonly string TableName = "ColumnConfiguration";

	/// <summary>
	/// Names of the table columns in the database
	/// </summary>
	public static readonly string[] ColumnNames = {
		"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"
	};

	/// <summary>
	/// Names of the table columns in the database including those of all base types
	/// </summary>
	public static readonly string[] AllColumnNames = {
		"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"
	};

	public static string GetColumnNamesAsString(string prefix)
	{
		// Prefixes and brackets each entry of ColumnNames and joins them with commas; with prefix
		// "c" the first entry becomes "c.[Id]", and a null prefix gives ".[Id]" because
		// concatenation treats null as empty.
		return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
	}

	/// <summary>
	/// Identifies the name of the class property which represents a composition and must be saved in another table
	/// </summary>
	public static readonly string[] CompositionPropertyNames = {
		
	};

	/// <summary>
	/// Attribute identifying object e.g., for creating the object key (XML export)
	/// </summary>
	public static readonly string IdentifyingAttributeName = "";

	/// <summary>
	/// Creates a new instance of ColumnConfiguration
	/// </summary> 
	public static ColumnConfiguration NewObject()
	{
		return NewObject<ColumnConfiguration>();
	}

	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
	{
		// The filter value is the Id of the target when it is a Charis object, otherwise null.
		var target = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
		// Without an attribute name all objects are used, otherwise those whose named column
		// equals the target Id; objects without an Id are dropped, and ToDictionary throws if two
		// objects produce the same text key.
		return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<ColumnConfiguration>() :
			ObjectsByValue<ColumnConfiguration>(inverseAttributeName, target))
			.Where(x => x.Id.HasValue)
			.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
	}

	public static IList<ColumnConfiguration> AllObjects(DatabaseSettings settings = null)
	{
		return AllObjects<ColumnConfiguration>(settings);
	}

	public static ColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
	{
		return ObjectById<ColumnConfiguration>(id, settings);
	}

	public static ColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
	{
		return ObjectByLoid<ColumnConfiguration>(loid, settings);
	}

	/// <summary>
	///     Gets the ColumnConfiguration object for this model object
	/// </summary>
	/// <returns>The ColumnConfiguration object bound to Id</returns>
	public static ColumnConfiguration OwnObject()
	{
		return OwnObject<ColumnConfiguration>();
	}

	/// <summary>
	/// The typed overloads let callers pass a bool, Guid, DateTime, int, decimal or string value
	/// and route each to the generic base query for ColumnConfiguration.
	/// </summary>
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, string value)
	{
		return ObjectsByValue<ColumnConfiguration>(columnName, value);
	}

	public static IList<ColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
	{
		return ObjectsUsingSql<ColumnConfiguration>(sql, settings);
	}

	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		// A value that is not a string is turned into null by the as cast before the LIKE
		// condition is built.
		return BuildSelectStatement(
			typeof(ColumnConfiguration),
			new SqlHelper.LikeCondition(columnName, value as string));
	}

	/// <summary>
	/// Builds an equality condition on a single column instead of the LIKE condition used above.
	/// </summary>
	public static string BuildSelectStatement(string columnName, object value)
	{
		return BuildSelectStatement(
			typeof(ColumnConfiguration),
			new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
	}

	public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition);
	}

	public static string BuildSelectStatement(
		SqlHelper.SqlCondition condition,
		SqlHelper.OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
	}

	public static string BuildSelectStatement(
		SqlHelper.SqlCondition condition,
		SqlHelper.OrderByColumn orderByColumns,
		string name)
	{
		// A single order column is wrapped in a one-element array; null stays null instead of
		// becoming an array holding null.
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
	}

	public static string BuildSelectStatement(
		SqlHelper.SqlCondition condition,
		IList<SqlHelper.OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
	}

	public static string BuildSelectStatement(

		SqlHelper.SqlCondition condition,
		IList<SqlHelper.OrderByColumn> orderByColumns,
		string tableNameInSql)
	{
		// Passes tableNameInSql through unchanged along with the condition and the order column
		// list.
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql);
	}
	#endregion
}
}
