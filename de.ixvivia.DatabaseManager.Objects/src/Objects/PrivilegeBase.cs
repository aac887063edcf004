/*
 * Maps privilege rows of the "Privilege" table to objects by adding typed wrappers over the
 * generic lookup, query and SQL-building helpers of its base class. Deep loading and XML import
 * both run in quiet mode, which is restored in a finally block even when a step throws. The XML
 * import applies only a Loid child element and writes the change to the database right away.
 * ToDataObject and UpdateFromDataObject convert to and from the flat Privilege data object.
 */
using System;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
	public abstract class PrivilegeBase : de.ixvivia.Charis.Objects.Objects.Privilege
	{
		#region Database Representation

		public override string DbTableName => "Privilege";

		/// <summary>
		/// Zeichenkettenrepräsentation für das Objekt
		/// </summary>
		public override string ToString()
		{
			// Falls back to the base text when Name is null, so a nameless object still prints
			// something.
			return Name?.ToString() ?? base.ToString();
		}

		#endregion

		#region Composition Handling

		/// <summary>
		/// Counts only the object itself, since CompositionPropertyNames is empty.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var count = 1;
			return count;
		}

		/// <summary>
		/// A null progressObserver is allowed and skips progress reporting.
		/// </summary>
		public virtual void DeepCopyFrom(Privilege source, ProgressObserver progressObserver = null)
		{
			if(progressObserver != null)
				progressObserver.IncrementCountAndUpdateMessage(source?.ToString());

			// Null goes to the base so that each copied object advances the observer only once.
			base.DeepCopyFrom(source, null);

			StartQuietMode();
			try
			{
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// The method and start time are captured before loading so the logged duration covers
			// base.DeepLoad as well.
			var method = MethodInfo.GetCurrentMethod();
			var start = DateTime.Now;
			base.DeepLoad();

			StartQuietMode();
			try
			{
				// The results of these HasValue reads are discarded.
				_ = Id.HasValue;
				_ = Loid.HasValue;
				_ = CreatedOn.HasValue;
				_ = UpdatedOn.HasValue;
				_ = SortKey.HasValue;
			}
			finally
			{
				StopQuietMode();
				// The duration is logged inside finally, so it is recorded even when loading
				// throws.
				if(method != null)
					Log.LogDuration(method, start, ToString());
			}
		}

		#endregion
		#region Computed Values

		public static Privilege Administrator => ObjectByLoid(new Guid("e99c2f53-7f5d-4187-babd-0c77cbe54d9e"));

		#endregion
		#region Canonical Methods

		protected PrivilegeBase()
		{
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			if(base.IsAmended())
				return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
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

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}

		/// <summary>
		/// The base update runs first, and the loop below then overrides Loid if the node has a
		/// matching child.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				foreach(XmlNode childNode in node.ChildNodes)
				{
					var value = childNode.InnerText;
					var reference = childNode.Attributes?["Loid"]?.Value;
					// Only a child named Loid is applied. Empty text clears it, and any other text
					// must parse as a Guid or the constructor throws FormatException.
					if(childNode.Name == nameof(Loid))
					{
						Loid = String.IsNullOrEmpty(value) ? null : new Guid(value);
						// Each matching child is persisted at once rather than after the loop.
						UpdateObjectInDatabase();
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
		}

		/// <summary>
		/// Copies the core fields and Name into a new data object.
		/// </summary>
		public de.ixvivia.DatabaseManager.Objects.DataObjects.Privilege ToDataObject()
		{
			return new()
			{
				// Core
				Id = Id, 
				Loid = Loid, 
				CreatedOn = CreatedOn, 
				UpdatedOn = UpdatedOn, 
				SortKey = SortKey, 
				// Key & Name Properties
				Name = Name, 
			};
		}

		/// <summary>
		/// After the base update, only Loid, CreatedOn and UpdatedOn are copied here.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.DatabaseManager.Objects.DataObjects.Privilege from)
		{
			base.UpdateFromDataObject(from);
			// Core
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
		}

		#endregion

		#region Legacy

		public override string EntityName => "Berechtigung (Core)";

		public static readonly string TableName = "Privilege";
		/// <summary>
		/// Each column is qualified with the alias. For example, prefix "x" gives x.[Id] through
		/// x.[Name], joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) => ColumnNames
			.Select(name => $"{prefix}.[{name}]")
			.ToCommaSeparatedString();
		/// <summary>
		/// These are the columns read by the SQL in AllObjects(additionalJoins, ...).
		/// </summary>
		public static readonly string[] ColumnNames = { 
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Name", 
		};
		public static readonly string[] AllColumnNames = { 
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Name", 
		};

		public static Privilege NewObject() => NewObject<Privilege>();
		/// <summary>
		/// Keys combine the object's text with its technical Id string, and values are the Ids.
		/// Objects without an Id are skipped. A target that is not an Object gives a null parent
		/// Id, and duplicate keys make ToDictionary throw ArgumentException.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) => ObjectsByParentConditionally(inverseAttributeName, (inverseAttributeTarget as Object)?.Id).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);

		/// <summary>
		/// All objects when no parent attribute is named, else those whose parent attribute holds the
		/// parent's Id.
		/// </summary>
		private static IList<Privilege> ObjectsByParentConditionally(string parentAttributeName, int? parentId) =>
			string.IsNullOrEmpty(parentAttributeName) ? AllObjects<Privilege>() : ObjectsByValue<Privilege>(parentAttributeName, parentId);

		public static IList<Privilege> AllObjects(Charis.Conf.DatabaseSettings settings = null) => AllObjects<Privilege>(settings);

		/// <summary>
		/// Returns at most ten rows, ordered by UpdatedOn and then Id. The joins and conditions are
		/// inserted verbatim. The "1=1" keeps the where clause valid when every appended part is
		/// empty.
		/// </summary>
		public static IList<Privilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<Privilege>($@"select top 10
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
		public static Privilege ObjectById(int? id, Charis.Conf.DatabaseSettings settings = null) => ObjectById<Privilege>(id, settings);
		public static Privilege ObjectByLoid(Guid? loid, Charis.Conf.DatabaseSettings settings = null) => ObjectByLoid<Privilege>(loid, settings);
		public static Privilege OwnObject() => OwnObject<Privilege>();
		public static IList<Privilege> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Privilege>(columnName, value);
		public static IList<Privilege> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Privilege>(columnName, value);
		public static IList<Privilege> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Privilege>(columnName, value);
		public static IList<Privilege> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Privilege>(columnName, value);
		public static IList<Privilege> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Privilege>(columnName, value);
		public static IList<Privilege> ObjectsByValue(string columnName, string value) => ObjectsByValue<Privilege>(columnName, value);

		/// <summary>
		/// Returns a list of all serialized object that match the sql statement
		/// </summary>
		public static IList<Privilege> ObjectsUsingSql(string sql, Charis.Conf.DatabaseSettings settings = null) => ObjectsUsingSql<Privilege>(sql, settings);

		#region BuildSelectStatement

		/// <summary>
		/// A value that is not a string becomes a null pattern through the as cast.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(Privilege), new LikeCondition(columnName, value as string));

		public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(Privilege), new EqualCondition(new EqualColumn(columnName), value));

		public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Privilege), condition);

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Privilege), condition, orderByColumns);

		/// <summary>
		/// A null orderByColumns is passed on as null rather than as an array holding null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Privilege), condition, orderByColumns);

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql);

		#endregion
		#endregion

		public new static readonly string[] CompositionPropertyNames = new string[] { 
		};

		/// <summary>
		/// Names Name as the identifying attribute, which ToString also shows.
		/// </summary>
		public new static readonly string IdentifyingAttributeName = nameof(Name);
	}
}
