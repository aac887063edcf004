/*
 * Stores a record that links one owning User to one selected UserEntryPoint. It also supplies the
 * retrieval, SQL, XML and data-object conversions that the shared Object base works with. Both
 * references live in ReferenceByIdValue holders built in the constructor, and the setters, amend
 * check, reinit, database load, update and XML import all go through those holders.
 * UserEntryPoints is not a column: it is loaded lazily from every UserEntryPoint row and dropped
 * in RefreshDynamicValues, so the next read reloads it. The static helpers pass
 * AdministrationOfUserEntryPoints as the type argument to the generic queries in the base.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using static de.ixvivia.Charis.Objects.SqlHelper.SqlFunctions;
using static de.ixvivia.Charis.Tools.Exceptions;
using static de.ixvivia.Charis.Tools.StringListExtension;
using static de.ixvivia.Charis.Tools.StringMergeWithCondition;
using static de.ixvivia.Charis.Tools.StringUtils;
using static de.ixvivia.Charis.Tools.XmlUtils;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class AdministrationOfUserEntryPointsBase : Object
{
	public static readonly string TableName = "AdministrationOfUserEntryPoints";
	
	/// <summary>
	/// The select list built by GetColumnNamesAsString comes from these names, so UserEntryPoints,
	/// which has no column here, is absent.
	/// </summary>
	public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SelectedUserEntryPoint" };
	public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SelectedUserEntryPoint" };
	public static readonly string[] CompositionPropertyNames = Array.Empty<string>();
	public static readonly string IdentifyingAttributeName = "";

	#region IDBA-methods

	public override String DbTableName => "AdministrationOfUserEntryPoints";

	#endregion IDBA-methods

	#region Creating, Collecting & Deleting via IDBA

	/// <summary>
	/// Only the "UserEntryPoints" attribute produces a new child object; any other name returns
	/// null, which the caller has to handle.
	/// </summary>
	public override Object AddObjectFor(string attributeName)
	{
		return attributeName switch
		{
			"UserEntryPoints" => NewObject<UserEntryPoint>(),
			_ => null,
		};
	}

	public abstract string ExportLanguageSpecificStrings(IObjectAdministration admin);
	public abstract string ImportLanguageSpecificStrings(IObjectAdministration admin, ParameterForFile parameter);
	
	#endregion Creating, Collecting & Deleting via IDBA

	#region Links

	/// <summary>
	/// Each Links method hands the grid attribute "UserEntryPoints" to the admin object, which acts
	/// on the row currently selected there, and each returns null.
	/// </summary>
	public virtual string OpenUserEntryPoint(IObjectAdministration admin)
	{
		admin.ActivateSelectedRow("UserEntryPoints");
		return null;
	}
	
	public virtual string CreateUserEntryPoint(IObjectAdministration admin)
	{
		admin.AddRow("UserEntryPoints", true);
		return null;
	}
	
	public virtual string DeleteUserEntryPoint(IObjectAdministration admin)
	{
		admin.DeleteSelectedRow("UserEntryPoints");
		return null;
	}
	
	public virtual string MoveUpUserEntryPoint(IObjectAdministration admin)
	{
		admin.MoveUpSelectedRow("UserEntryPoints");
		return null;
	}
	
	public virtual string MoveDownUserEntryPoint(IObjectAdministration admin)
	{
		admin.MoveDownSelectedRow("UserEntryPoints");
		return null;
	}
	
	public int GetCompositionObjectsCount()
	{
		var count = 1;	
		return count;
	}

	
	#endregion Links

	#region DeepXXX-methods

	/// <summary>
	/// The observer is advanced before copying, so progress counts this object even if the copy
	/// throws. Only the two references are copied; the UserEntryPoints list is not, because it is
	/// read from the database on demand.
	/// </summary>
	public virtual void DeepCopyFrom(AdministrationOfUserEntryPoints source, ProgressObserver progressObserver = null)
	{
		progressObserver?.IncrementCountAndUpdateMessage($"{source}");
		base.DeepCopyFrom(source);
		// StopQuietMode sits in finally, so an exception during assignment cannot leave the object
		// in quiet mode.
		StartQuietMode();

		try
		{
			Owner = source?.Owner;
			SelectedUserEntryPoint = source?.SelectedUserEntryPoint;
		}
		finally
		{
			StopQuietMode();
		}
	}

	/// <summary>
	/// startTime is taken before base.DeepLoad, and the duration is logged in finally, so the
	/// logged time covers the base load and is written even when loading throws.
	/// </summary>
	public override void DeepLoad()
	{
		var startTime = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();

		try
		{
			if (!Id.HasValue)
			{
			}

			if (!Loid.HasValue)
			{
			}

			if (!CreatedOn.HasValue)
			{
			}

			if (!UpdatedOn.HasValue)
			{
			}

			if (!SortKey.HasValue)
			{
			}

			if (Owner is null)
			{
			}

			if (SelectedUserEntryPoint is null)
			{
			}
		}
		finally
		{
			StopQuietMode();
			MethodBase.GetCurrentMethod()?.LogDuration(startTime, ToString());
		}
	}

	#endregion DeepXXX-methods

	#region Property-values

	/// <summary>
	/// Each holder gets this object and its column name; the same name is the key used later in
	/// UpdateObjectFromPersistentValues and the update SQL.
	/// </summary>
	protected AdministrationOfUserEntryPointsBase()
	{
		v_Owner = new(this, "Owner", false);
		v_SelectedUserEntryPoint = new(this, "SelectedUserEntryPoint", false);
	}

	/// <summary>
	/// The setter writes to the holder only when the value differs by Equals, so assigning the
	/// current value again leaves the holder untouched.
	/// </summary>
	public User Owner
	{
		get => v_Owner._Value;
		set
		{
			if (!Equals(v_Owner._Value, value))
			{
				v_Owner._Value = value;
			}
		}
	}
	public ReferenceByIdValue<User> v_Owner { get; }
	
	/// <summary>
	/// The first read loads every UserEntryPoint from the DbSettings database, not only those tied
	/// to this owner, and caches the list in userEntryPoints until RefreshDynamicValues clears it.
	/// </summary>
	public IList<UserEntryPoint> UserEntryPoints => userEntryPoints ??= UserEntryPointBase.AllObjects(DbSettings);
	protected IList<UserEntryPoint> userEntryPoints;
	
	public UserEntryPoint SelectedUserEntryPoint
	{
		get => v_SelectedUserEntryPoint._Value;
		set
		{
			if (!Equals(v_SelectedUserEntryPoint._Value, value))
			{
				v_SelectedUserEntryPoint._Value = value;
			}
		}
	}
	public ReferenceByIdValue<UserEntryPoint> v_SelectedUserEntryPoint { get; }
	
	public override void OnAmended()
	{
		base.OnAmended();
	}

	/// <summary>
	/// Returns true as soon as the base or either reference holder reports a change, checking them
	/// in that order.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended())
		{
			return true;
		}

		if (v_Owner.IsAmended())
		{
			return true;
		}

		if (v_SelectedUserEntryPoint.IsAmended())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The base values are reinitialised first, then both holders, so all tracked values are reset
	/// together.
	/// </summary>
	public override void ReinitValues()
	{
		base.ReinitValues();
		v_Owner.Reinit();
		v_SelectedUserEntryPoint.Reinit();
	}

	#endregion Property-values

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

	/// <summary>
	/// Clearing the cache makes the next UserEntryPoints read query the database again.
	/// </summary>
	protected override void RefreshDynamicValues()
	{
		base.RefreshDynamicValues();
		userEntryPoints = null;
	}

	/// <summary>
	/// A key that is missing from the dictionary leaves that reference as it was, and a present key
	/// is assigned quietly through its holder.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		base.UpdateObjectFromPersistentValues(value);

		if (value.ContainsKey("Owner"))
		{
			v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		if (value.ContainsKey("SelectedUserEntryPoint"))
		{
			v_SelectedUserEntryPoint.AssignValueQuietly(value["SelectedUserEntryPoint"], "SelectedUserEntryPoint");
		}
	}

	/// <summary>
	/// These assignments and the parameters in AddUpdateCommandParameters must name the same two
	/// columns, or the update statement would reference a parameter with no value.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
		AddUpdateAssignment(assignments, "Owner");
		AddUpdateAssignment(assignments, "SelectedUserEntryPoint");
	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);
		// The parameter value is the holder's Id, that is, the database id of the referenced row
		// rather than the object.
		AddDbParameter(parameters, "Owner", v_Owner.Id);
		AddDbParameter(parameters, "SelectedUserEntryPoint", v_SelectedUserEntryPoint.Id);
	}

	/// <summary>
	/// Child elements are matched by name; elements with other names are ignored, and
	/// "UserEntryPoints" is deliberately skipped on import even though WriteXml writes it.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();

		try
		{
			foreach (XmlNode element in node.ChildNodes)
			{
				var text = element.InnerText;
				var loid = element.Attributes?["Loid"]?.Value;

				switch (element.Name)
				{
					case "Loid":
						// Empty text clears Loid, while text that is not a valid Guid makes the
						// Guid constructor throw. The new Loid is written to the database at once,
						// not deferred.
						Loid = !string.IsNullOrEmpty(text) ? new Guid(text) : null;
						UpdateObjectInDatabase();
						break;

					case "Owner":
						// The Loid attribute is tried first and the element text is matched
						// against Fullname only if that lookup finds nothing. For example, an
						// unknown Loid with text equal to a user's Fullname selects that user.
						// Without a Loid attribute the owner becomes null whatever the text says,
						// and a malformed Loid makes Guid.Parse throw.
						Owner = !string.IsNullOrEmpty(loid) ? Object.ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", text) : null;
						break;

					case "UserEntryPoints":
						break;

					case "SelectedUserEntryPoint":
						// This follows the same rules as Owner, with Name as the fallback column.
						SelectedUserEntryPoint = !string.IsNullOrEmpty(loid) ? Object.ObjectByValue<UserEntryPoint>("Loid", Guid.Parse(loid)) ?? ObjectByValue<UserEntryPoint>("Name", text) : null;
						break;

				}
			}
		}
		finally
		{
			StopQuietMode();
		}
	}

	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		writer.WriteElement("Owner", Owner);
		// Every cached UserEntryPoint is written, cast to Object so that the Object-array overload
		// of WriteElement is used.
		writer.WriteElement("UserEntryPoints", UserEntryPoints?.Select(x => (Object)x).ToArray());
		writer.WriteElement("SelectedUserEntryPoint", SelectedUserEntryPoint);
	}

	/// <summary>
	/// The lightweight form leaves out the UserEntryPoints list and keeps only the Loids of the two
	/// references.
	/// </summary>
	public DataObjects.AdministrationOfUserEntryPoints ToLightWeightDataObject()
	{
		return new DataObjects.AdministrationOfUserEntryPoints
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			Owner = Owner?.Loid,
			SelectedUserEntryPoint = SelectedUserEntryPoint?.Loid,
		};
	}

	/// <summary>
	/// Entries without a Loid are dropped from the list. A null UserEntryPoints would give a null
	/// list instead of an empty one.
	/// </summary>
	public DataObjects.AdministrationOfUserEntryPoints ToDataObject()
	{
		return new DataObjects.AdministrationOfUserEntryPoints
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			Owner = Owner?.Loid,
			UserEntryPoints = UserEntryPoints?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
			SelectedUserEntryPoint = SelectedUserEntryPoint?.Loid,
		};
	}

	/// <summary>
	/// Id and SortKey are not taken from the data object. References are resolved by Loid, so a
	/// Loid with no matching row yields whatever ObjectByLoid returns for it.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.AdministrationOfUserEntryPoints from)
	{
		Loid = from.Loid;
		CreatedOn = from.CreatedOn;
		UpdatedOn = from.UpdatedOn;
		Owner = Object.ObjectByLoid<User>(from.Owner);
		SelectedUserEntryPoint = Object.ObjectByLoid<UserEntryPoint>(from.SelectedUserEntryPoint);
	}

	public override string EntityName => "administration of user entry points";

	public static string GetColumnNamesAsString(string prefix)
	{
		// For prefix "x" each name becomes x.[Id], x.[Loid] and so on, joined by
		// ToCommaSeparatedString.
		return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
	}

	public static AdministrationOfUserEntryPoints NewObject()
	{
		return NewObject<AdministrationOfUserEntryPoints>();
	}

	/// <summary>
	/// Without an inverse attribute name all objects are used; otherwise objects whose column
	/// equals the target's Id are used, and that Id is null when the target is not an Object. Rows
	/// without an Id are skipped. Two objects that produce the same key make ToDictionary throw.
	/// </summary>
	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
	{
		var id = (inverseAttributeTarget as Object)?.Id;
		var collection = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfUserEntryPoints>() : ObjectsByValue<AdministrationOfUserEntryPoints>(inverseAttributeName, id);
		var dictionary = collection.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());

		return dictionary;
	}

	#region Retrieval
	public static IList<AdministrationOfUserEntryPoints> AllObjects(DatabaseSettings settings = null)
	{
		return AllObjects<AdministrationOfUserEntryPoints>(settings);
	}

	public static IList<AdministrationOfUserEntryPoints> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
	{
		// At most ten rows are returned, ordered by UpdatedOn and then by Id to break ties; these
		// are the same two values given to GetKnownUpToSqlCondition. The fixed 1=1 lets every
		// appended condition begin with "and". additionalJoins and additionalConditions are
		// inserted into the text as given.
		var sql =
			$"""
			select top 10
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
			    x.Id asc
			""";

		return ObjectsUsingSql<AdministrationOfUserEntryPoints>(sql);
	}

	public static AdministrationOfUserEntryPoints ObjectById(int? id, DatabaseSettings settings = null)
	{
		return ObjectById<AdministrationOfUserEntryPoints>(id, settings);
	}

	public static AdministrationOfUserEntryPoints ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
	{
		return ObjectByLoid<AdministrationOfUserEntryPoints>(loid, settings);
	}

	public static AdministrationOfUserEntryPoints OwnObject()
	{
		return OwnObject<AdministrationOfUserEntryPoints>();
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, string value)
	{
		return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
	}

	public static IList<AdministrationOfUserEntryPoints> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
	{
		return ObjectsUsingSql<AdministrationOfUserEntryPoints>(sql, settings);
	}
	#endregion Retrieval

	#region BuildSelectStatement
	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		// A value that is not a string becomes null through the as cast.
		var condition	= new LikeCondition(columnName, value as string);
		var sql			= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition);

		return sql;
	}

	public static string BuildSelectStatement(string columnName, object value)
	{
		var equalColumn	= new EqualColumn(columnName);
		var condition	= new EqualCondition(equalColumn, value);
		var sql			= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition);

		return sql;
	}

	public static string BuildSelectStatement(SqlCondition condition)
	{
		var sql	= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, (OrderByColumn)null, false);

		return sql;
	}

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		var sql	= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns, (string)null);

		return sql;
	}

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		// A single order column is wrapped in a one-element array, and null stays null, which
		// means no ordering is passed.
		OrderByColumn[]	wrapper	= orderByColumns != null ? new[] { orderByColumns } : null;
		var sql					= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, wrapper, name);

		return sql;
	}

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		var sql	= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns);

		return sql;
	}

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		var sql	= BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns, tableNameInSql);

		return sql;
	}
	#endregion BuildSelectStatement
}
