using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Queries;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class ParameterForMoveWidgetsBase
    {
		public override string EntityName { get { return "parameter for move widgets"; } }

        #region execute data access queries

		public static string GetColumnNamesAsString(string prefix)
		{
			// E.g. prefix "x" gives x.[Id], x.[Loid], and so on for every mapped column.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		#endregion

        #region select objects

		public static ParameterForMoveWidgets NewObject()
		{
			return NewObject<ParameterForMoveWidgets>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
            var inverseId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// With no inverse name, every object is included; the keys join the display text and
			// the technical Id.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId))
				.Where(x=> x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// Single point of truth for all loaders, that do not specify additional conditions or non-standard column lists
		/// </summary>
		/// <returns></returns>
		public static IList<ParameterForMoveWidgets> AllObjects(DatabaseSettings settings = null)
		{
		    return Charis.Objects.Abstract.Object.AllObjects<ParameterForMoveWidgets>(settings);
		}

		/// <summary>
		/// Does not count the number of objects (faster execution of SQL) - instead it checks, if the given context object is known
		/// (i.e. it is within the first 10 rows, starting with the newest records)
		/// </summary>
		/// <param name="additionalJoins">SQL joins to get optional return values</param>
		/// <param name="additionalConditions">conditions that may be more restrictive to be used in the sql-query - the first 10 objects determine, if the object is known</param>
		/// <param name="knownUpTo">If you are polling for changed objects, you may specify the updatedOn-timestamp of the last execution</param>
		/// <param name="knownUpToId">If knownUpTo is specified, knownUpToId must be specified as a secondary sort criterion</param>
		/// <returns></returns>
		public static IList<ParameterForMoveWidgets> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Both parts are inserted unchanged, so additionalConditions must start with its own
			// "and". Sorting by UpdatedOn, then Id, keeps the order stable when timestamps are
			// equal.
			var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql<ParameterForMoveWidgets>(sql, null);
		}

		public static ParameterForMoveWidgets ObjectById(int? id, DatabaseSettings settings = null)
		{
		    return Charis.Objects.Abstract.Object.ObjectById<ParameterForMoveWidgets>(id, settings);
		}

		public static ParameterForMoveWidgets ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
		    return Charis.Objects.Abstract.Object.ObjectByLoid<ParameterForMoveWidgets>(loid, settings);
		}

		public static ParameterForMoveWidgets OwnObject()
		{
			return Charis.Objects.Abstract.Object.OwnObject<ParameterForMoveWidgets>();
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, bool? value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, Guid? value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, DateTime? value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, int? value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, decimal? value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsByValue(string columnName, string value)
		{
		    return Charis.Objects.Abstract.Object.ObjectsByValue<ParameterForMoveWidgets>(columnName, value);
		}

		public static IList<ParameterForMoveWidgets> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
		    return Charis.Objects.Abstract.Object.ObjectsUsingSql<ParameterForMoveWidgets>(sql, settings);
		}
		#endregion

        #region build sql

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
		    // A non-string value becomes null in the like condition.
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
		    // A null order column becomes a null list instead of a list with one null entry.
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
		    return BuildSelectStatement(typeof(ParameterForMoveWidgets), condition, orderByColumns, tableNameInSql, false);
		}
		#endregion

        #region public attributes

		/// <summary>Name of table in the database</summary>
		public new static readonly string TableName = "ParameterForMoveWidgets";

		/// <summary>Column names in database which are mapped to the attributes of this object</summary>
		public new static readonly string[] ColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "TargetFormView", "SourceFormView", "CopyWidgets"};

		/// <summary>Column names that excludes attributes, that have been configured to be lazy</summary>
		public new static readonly string[] AllColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "TargetFormView", "SourceFormView", "CopyWidgets"};

		/// <summary>Attribute names of compositions in this class, which are not mapped to database columns</summary>
		public new static readonly string[] CompositionPropertyNames = new string[]{"SelectedFormViewWidgets"};

		public new static readonly string IdentifyingAttributeName = "";

		#endregion
	}
}
