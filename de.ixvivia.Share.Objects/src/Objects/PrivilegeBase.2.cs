/*
 * Defines the abstract persistent type for the Privilege table, derived from the framework's
 * Privilege class. Its life-cycle overrides call the base implementation, so loading, copying,
 * change tracking, SQL writing and XML reading and writing follow the base class. The static
 * finders and select builders forward to generic base methods with Privilege as the type argument.
 * The Metadata region lists the table's six columns and names Name as the identifying attribute.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class PrivilegeBase : Charis.Objects.Objects.Privilege
	{
		/// <summary>
		/// Returns the same text as the TableName metadata field below, so both name the same
		/// table.
		/// </summary>
		public override string DbTableName
		{
			get {
				return "Privilege";
			}
		}
		public override string ToString()
		{
			// Uses the base text only when Name is null; this result also becomes part of each
			// KeyIdMap key and the log entry written by DeepLoad.
			return Name == null ? base.ToString() : Name.ToString();
		}
		public int GetCompositionObjectsCount() {
			// Returns the constant 1 for this type.
			int i = 1;
			return i;
		}
		public virtual void DeepCopyFrom(Privilege source, ProgressObserver progressObserver = null)
		{
			// The null-conditional calls mean that a missing observer or source does not throw at
			// this step.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			// A null observer is passed on, so progress for this object is counted only once,
			// here.
			base.DeepCopyFrom(source, null);
			// Quiet mode starts after the base copy, and the finally block ends it even if the
			// body throws.
			StartQuietMode();
			try {
			} finally {
				StopQuietMode();
			}
		}
		public override void DeepLoad()
		{
			// Log
			var startTime = DateTime.Now;
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load.
			base.DeepLoad();
			StartQuietMode();

			try {
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
			} finally {
				StopQuietMode();
				// This runs in finally, so the duration is logged even when loading throws;
				// GetCurrentMethod names this DeepLoad as the source.
				Charis.Conf.Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}

		#region Constructors
		protected PrivilegeBase()
		{
		}
		#endregion

		#region Object Overrides
		public override void OnAmended()
		{
			base.OnAmended();
		}
		public override bool IsAmended()
		{
			// No fields of its own are tracked here, so the result equals the base result.
			if (base.IsAmended()) return true;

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

		#region Write Sql
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		#endregion

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}
		#endregion

		#region Qurey Sql
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}
		#endregion

		#region Load/Save from/to Xml
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// After the base reads the node, each child's text and optional Loid attribute are
			// read; a child with no attributes or no Loid gives a null xLoid rather than throwing.
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				String xValue = xmlNode.InnerText;
				String xLoid = xmlNode.Attributes?["Loid"]?.Value;
				switch (xmlNode.Name)
				{
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}
		#endregion

		#region Properties

		#region Not loaded by default
		#endregion

		#endregion

		#region Static Members

		#region Instances

		/// <summary>
		/// Looks up the record through ObjectByLoid with default settings on each access; nothing
		/// is cached in this class.
		/// </summary>
		public static Privilege Administration => ObjectByLoid(Guid.Parse("646c6f60-b71e-41d1-926e-59194459f51b"));
		#endregion

		public override string EntityName
		{
			get {
				return "Berechtigung (Core)";
			}
		}

		public static Privilege NewObject()
		{
			return NewObject<Privilege>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not a framework object, or that has no Id, gives a null filter
			// value.
			int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// With no inverse attribute name, all rows are used; otherwise only rows whose column
			// equals the target's Id. Rows without an Id are dropped. Each key is the row's text,
			// a space, then the technical form of its Id, and maps to that Id. ToDictionary throws
			// if two rows give the same key.
			return (string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects()
				: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		public static IList<Privilege> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Privilege>(settings);
		}

		public static Privilege ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Privilege>(id, settings);
		}
		public static Privilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Privilege>(loid, settings);
		}

		public static Privilege OwnObject()
		{
			return OwnObject<Privilege>();
		}

		public static IList<Privilege> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Privilege>(columnName, value);
		}

		public static IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Privilege>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The as cast turns any non-string value into null, so only string values reach the
			// LIKE condition.
			return BuildSelectStatement(typeof(Privilege), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Privilege), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			// The cast selects the single-column overload, because a bare null would be ambiguous
			// against the list overload.
			return BuildSelectStatement(typeof(Privilege), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// Wraps a single order column in a one-element array, or passes null when there is
			// none, and forwards name as the table name used in the SQL.
			return BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql);
		}

		#region Metadata
		public static readonly string TableName = "Privilege";
		/// <summary>
		/// ColumnNames and AllColumnNames list the same six columns in the same order.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };

		/// <summary>
		/// Empty, since this type declares no composition properties.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		public static readonly string IdentifyingAttributeName = "Name";
		#endregion

		#endregion
	}
}
