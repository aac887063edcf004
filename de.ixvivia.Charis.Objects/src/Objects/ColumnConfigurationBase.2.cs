/*
 * Maps a column-configuration record between a database table, XML elements and a plain data
 * object, keeping each of its seven own columns in a typed value holder created in the
 * constructor. The public properties read and write those holders. The lifecycle overrides (amend
 * check, reinit, load from a persisted row, update assignments and parameters) each call the base
 * first and then walk the same seven fields in the same order. Copying, loading and XML reading
 * run between StartQuietMode and StopQuietMode inside try/finally, so quiet mode is ended even
 * when a step throws. The static members hand typeof(ColumnConfiguration) or the type argument to
 * generic base helpers that query or build SELECT statements.
 */
namespace de.ixvivia.Charis.Objects.Objects;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

public abstract class ColumnConfigurationBase : Object
{
	public override string DbTableName => "ColumnConfiguration";

	/// <summary>
	/// The count is fixed at 1 for the object itself; CompositionPropertyNames is empty, so there
	/// are no composed children to add.
	/// </summary>
	public int GetCompositionObjectsCount()
	{
		var result = 1; // own object
		return result;
	}

	/// <summary>
	/// The observer is advanced once per copied object, before any field is copied. Every read uses
	/// ?., so a null source sets all seven fields to null.
	/// </summary>
	public virtual void DeepCopyFrom(ColumnConfiguration source, ProgressObserver progressObserver = null)
	{
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
		base.DeepCopyFrom(source);
		// Quiet mode wraps the assignments, and the finally ends it even if a setter throws.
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
	/// Each property is read once and the value discarded, only so that its getter runs. The
	/// duration since start is logged in the finally, so it is recorded even when loading fails.
	/// </summary>
	public override void DeepLoad()
	{
		var start = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{
			_ = Id;
			_ = Loid;
			_ = CreatedOn;
			_ = UpdatedOn;
			_ = SortKey;
			_ = UserLoid;
			_ = TableLoid;
			_ = Fieldname;
			_ = Width;
			_ = UserName;
			_ = EntityNameOfTableView;
			_ = TableViewName;
		}
		finally
		{
			StopQuietMode();
			System.Reflection.MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
		}
	}

	#region Constructor

	/// <summary>
	/// Each holder is bound to this object under its column name. The same strings are the
	/// dictionary keys, SQL column names, parameter names and XML tags used below, so renaming a
	/// column means changing every one of them.
	/// </summary>
	protected ColumnConfigurationBase()
	{
		v_UserLoid = new(this, "UserLoid");
		v_TableLoid = new(this, "TableLoid");
		v_Fieldname = new(this, "Fieldname");
		v_Width = new(this, "Width");
		v_UserName = new(this, "UserName");
		v_EntityNameOfTableView = new(this, "EntityNameOfTableView");
		v_TableViewName = new(this, "TableViewName");
	}

	#endregion

	#region Properties

	/// <summary>
	/// Each public property forwards get and set to its holder's _Value. The holder itself is
	/// exposed read-only so callers can query or reinit a single field.
	/// </summary>
	public Guid? UserLoid
	{
		get => v_UserLoid._Value;
		set => v_UserLoid._Value = value;
	}

	public GuidValue v_UserLoid { get; }

	public Guid? TableLoid
	{
		get => v_TableLoid._Value;
		set => v_TableLoid._Value = value;
	}

	public GuidValue v_TableLoid { get; }

	public string Fieldname
	{
		get => v_Fieldname._Value;
		set => v_Fieldname._Value = value;
	}

	public StringValue v_Fieldname { get; }

	public int? Width
	{
		get => v_Width._Value;
		set => v_Width._Value = value;
	}

	public IntegerValue v_Width { get; }

	public string UserName
	{
		get => v_UserName._Value;
		set => v_UserName._Value = value;
	}

	public StringValue v_UserName { get; }

	public string EntityNameOfTableView
	{
		get => v_EntityNameOfTableView._Value;
		set => v_EntityNameOfTableView._Value = value;
	}

	public StringValue v_EntityNameOfTableView { get; }

	public string TableViewName
	{
		get => v_TableViewName._Value;
		set => v_TableViewName._Value = value;
	}

	public StringValue v_TableViewName { get; }

	#endregion

	#region Methods

	/// <summary>
	/// This and the four pass-through overrides below only call the base: with no composition
	/// properties, this type adds nothing of its own to reset, write, delete or refresh.
	/// </summary>
	public override void OnAmended()
	{
		base.OnAmended();
	}

	/// <summary>
	/// Short-circuits on the first change found, in the base or any holder; false only when none
	/// reports one.
	/// </summary>
	public override bool IsAmended()
	{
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
		base.ReinitValues();

		v_UserLoid.Reinit();
		v_TableLoid.Reinit();
		v_Fieldname.Reinit();
		v_Width.Reinit();
		v_UserName.Reinit();
		v_EntityNameOfTableView.Reinit();
		v_TableViewName.Reinit();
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
	/// Only keys present in the row are applied, so a partial dictionary such as {"Width": 120}
	/// updates Width alone and leaves the other six fields as they were.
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

	/// <summary>
	/// The base entries come first, and the seven names here are in the same order as the
	/// parameters added in AddUpdateCommandParameters, so every assignment has a matching
	/// parameter.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);

		AddUpdateAssignment(assignments, "UserLoid");
		AddUpdateAssignment(assignments, "TableLoid");
		AddUpdateAssignment(assignments, "Fieldname");
		AddUpdateAssignment(assignments, "Width");
		AddUpdateAssignment(assignments, "UserName");
		AddUpdateAssignment(assignments, "EntityNameOfTableView");
		AddUpdateAssignment(assignments, "TableViewName");
	}

	/// <summary>
	/// Parameter values come from the current property values, with the same names and order as the
	/// assignments.
	/// </summary>
	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);

		AddDbParameter(parameters, "UserLoid", UserLoid);
		AddDbParameter(parameters, "TableLoid", TableLoid);
		AddDbParameter(parameters, "Fieldname", Fieldname);
		AddDbParameter(parameters, "Width", Width);
		AddDbParameter(parameters, "UserName", UserName);
		AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
		AddDbParameter(parameters, "TableViewName", TableViewName);
	}

	/// <summary>
	/// Child elements with tag names the switch does not handle are skipped. Empty text sets the
	/// Guid and int fields to null, but the string fields to an empty string. Malformed Guid text
	/// makes new Guid throw a FormatException. Width is parsed with the invariant culture: "150"
	/// gives 150, while "1,5" throws.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();
		try
		{
			foreach (XmlNode tag in node.ChildNodes)
			{
				var value = tag.InnerText;
				var valueAttrLoid = tag.Attributes?["Loid"]?.Value;
				switch (tag.Name)
				{
					// A Loid tag also writes the object to the database at once, so only fields
					// from earlier child elements are included in that write. Later tags in the
					// same node change the object only afterwards.
					case "Loid":
						Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
						UpdateObjectInDatabase();
						break;
					case "UserLoid":
						UserLoid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
						break;
					case "TableLoid":
						TableLoid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
						break;
					case "Fieldname":
						Fieldname = value;
						break;
					case "Width":
						Width = !string.IsNullOrEmpty(value) ? int.Parse(value, CultureInfo.InvariantCulture) : null;
						break;
					case "UserName":
						UserName = value;
						break;
					case "EntityNameOfTableView":
						EntityNameOfTableView = value;
						break;
					case "TableViewName":
						TableViewName = value;
						break;
				}
			}
		}
		finally
		{
			StopQuietMode();
		}
	}

	/// <summary>
	/// The elements are written after the base ones and use the tag names that UpdateFromXml
	/// recognizes.
	/// </summary>
	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		XmlWriterExtension.WriteElement(writer, "UserLoid", UserLoid);
		XmlWriterExtension.WriteElement(writer, "TableLoid", TableLoid);
		XmlWriterExtension.WriteElement(writer, "Fieldname", Fieldname);
		XmlWriterExtension.WriteElement(writer, "Width", Width);
		XmlWriterExtension.WriteElement(writer, "UserName", UserName);
		XmlWriterExtension.WriteElement(writer, "EntityNameOfTableView", EntityNameOfTableView);
		XmlWriterExtension.WriteElement(writer, "TableViewName", TableViewName);
	}

	/// <summary>
	/// Copies all twelve columns, the same as ToDataObject.
	/// </summary>
	public DataObjects.ColumnConfiguration ToLightWeightDataObject()
	{
		return new()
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

	public DataObjects.ColumnConfiguration ToDataObject()
	{
		return new()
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

	/// <summary>
	/// Id and SortKey are not copied, so this object keeps its own. A null argument throws
	/// NullReferenceException on the first line.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.ColumnConfiguration from)
	{
		Loid = from.Loid;
		CreatedOn = from.CreatedOn;
		UpdatedOn = from.UpdatedOn;
		UserLoid = from.UserLoid;
		TableLoid = from.TableLoid;
		Fieldname = from.Fieldname;
		Width = from.Width;
		UserName = from.UserName;
		EntityNameOfTableView = from.EntityNameOfTableView;
		TableViewName = from.TableViewName;
	}

	#endregion

	#region Statics

	public static readonly string TableName = "ColumnConfiguration";

	/// <summary>
	/// Both arrays list the same twelve columns; GetColumnNamesAsString uses ColumnNames.
	/// </summary>
	public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"];
	public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"];
	public static readonly string[] CompositionPropertyNames = [];

	public static readonly string IdentifyingAttributeName = "";

	public override string EntityName => "column configuration";

	/// <summary>
	/// Each name is wrapped in brackets and qualified: with prefix "x", "Id" becomes x.[Id], and
	/// the pieces are joined by ToCommaSeparatedString.
	/// </summary>
	public static string GetColumnNamesAsString(string prefix)
	{
		return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
	}

	public static ColumnConfiguration NewObject() => NewObject<ColumnConfiguration>();

	/// <summary>
	/// With no attribute name, all objects are used. Otherwise only objects whose named column
	/// equals the target's Id are used; a target that is not an Object gives a null Id. Objects
	/// without an Id are dropped. Each key is the object's string form followed by its technical Id
	/// string, and each value is the Id.
	/// </summary>
	public static IDictionary<string, int> KeyIdMap(
		string inverseAttributeName = null,
		object inverseAttributeTarget = null)
	{
		var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

		var allAttributeValues = string.IsNullOrEmpty(inverseAttributeName)
			? AllObjects()
			: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId);

		return allAttributeValues.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
			x => (int) x.Id);
	}

	public static IList<ColumnConfiguration> AllObjects(DatabaseSettings settings = null) => AllObjects<ColumnConfiguration>(settings);

	/// <summary>
	/// Returns at most 10 rows, ordered by UpdatedOn and then Id. The joins and conditions are
	/// inserted into the SQL text as given. The "1=1" lets additionalConditions and the known-up-to
	/// condition follow as "and …" fragments.
	/// </summary>
	public static IList<ColumnConfiguration> AllObjects(string additionalJoins, string additionalConditions,
		DateTime? knownUpTo, int? knownUpToId)
	{
		var sql =
			$"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
		return ObjectsUsingSql<ColumnConfiguration>(sql);
	}

	public static ColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<ColumnConfiguration>(id, settings);

	public static ColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<ColumnConfiguration>(loid, settings);

	public static ColumnConfiguration OwnObject() => OwnObject<ColumnConfiguration>();

	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<ColumnConfiguration>(columnName, value);
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<ColumnConfiguration>(columnName, value);
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<ColumnConfiguration>(columnName, value);
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, int? value) => ObjectsByValue<ColumnConfiguration>(columnName, value);
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<ColumnConfiguration>(columnName, value);
	public static IList<ColumnConfiguration> ObjectsByValue(string columnName, string value) => ObjectsByValue<ColumnConfiguration>(columnName, value);

	public static IList<ColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<ColumnConfiguration>(sql, settings);

	/// <summary>
	/// The "as" cast means a value that is not a string reaches LikeCondition as null.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration),
			new LikeCondition(columnName, value as string));
	}

	public static string BuildSelectStatement(string columnName, object value)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration),
			new EqualCondition(new EqualColumn(columnName), value));
	}

	/// <summary>
	/// The cast to OrderByColumn selects the single-column overload, which passes null order
	/// columns on.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, (OrderByColumn) null);
	}

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, (string) null);
	}

	/// <summary>
	/// A single order column is wrapped in a one-element list; null stays null rather than becoming
	/// a list holding null.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns == null ? null : [orderByColumns], name);
	}

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, (string) null);
	}

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql);
	}

	#endregion
}
