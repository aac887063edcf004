/*
 * Static query helpers for FormViewWidget rows. Each delegates to the generic Object methods with
 * FormViewWidget as the type argument, apart from the select-list and batched SQL builders, which
 * use TableName and ColumnNames.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract partial class FormViewWidgetBase
	{
		/// <summary>
		/// Prefixes each column with the table alias: prefix x gives x.[Id], x.[Loid] and so on,
		/// joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }

		public static FormViewWidget NewObject() { return Object.NewObject<FormViewWidget>(); } 

        /// <summary>
        /// Maps a display key to each object's Id. Without an inverse name, every object is listed.
        /// With one, only objects whose column equals the target's Id are listed, and a target that
        /// is not an Object gives a null key. Objects without an Id are skipped. ToDictionary
        /// throws when two objects produce the same key text.
        /// </summary>
        public static IDictionary<String, int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? key = (inverseAttributeTarget as Object)?.Id;
			return(
				(String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, key)).Where(x => x.Id.HasValue).ToDictionary(
				x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault()));
		}

		public static IList<FormViewWidget> AllObjects(DatabaseSettings settings = null) { return Object.AllObjects<FormViewWidget>(settings); }

		/// <summary>
		/// Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties. additionalJoins
		/// and additionalConditions are inserted into the SQL text as is. Because of the 1=1, each
		/// condition can begin with and. The known-up-to condition comes from
		/// Object.GetKnownUpToSqlCondition and uses the same x alias.
		/// </summary>
		public static IList<FormViewWidget> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			string sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql<FormViewWidget>(sql);
		}

		public static FormViewWidget ObjectById(int? id, DatabaseSettings settings = null) { return Object.ObjectById<FormViewWidget>(id, settings); }

		public static FormViewWidget ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return Object.ObjectByLoid<FormViewWidget>(loid, settings); } 

		public static FormViewWidget OwnObject() { return Object.OwnObject<FormViewWidget>(); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, bool? value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, Guid? value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, DateTime? value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, int? value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, decimal? value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsByValue(string columnName, string value) { return Object.ObjectsByValue<FormViewWidget>(columnName, value); }

		public static IList<FormViewWidget> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return Object.ObjectsUsingSql<FormViewWidget>(sql, settings); }

		/// <summary>
		/// value as string yields null for any value that is not a string, so the LIKE condition
		/// then receives null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) { return Object.BuildSelectStatement(typeof(FormViewWidget), new LikeCondition(columnName, value as string)); }

		/// <summary>
		/// Plain equality on one column, with the value passed through unconverted.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value) { return Object.BuildSelectStatement(typeof(FormViewWidget), new EqualCondition(new EqualColumn(columnName), value)); }

		public static string BuildSelectStatement(SqlCondition condition) { return Object.BuildSelectStatement(typeof(FormViewWidget), condition); }

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return Object.BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns); }
		/// <summary>
		/// A null order column becomes a null array rather than an array holding null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return Object.BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name); }

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return Object.BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns); }

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return Object.BuildSelectStatement(typeof(FormViewWidget), condition, orderByColumns, tableNameInSql); }
	}
}
