/*
 * Static query and SQL-building entry points for Kommunikationskanal, each forwarding to a generic
 * method of the Object base type with Kommunikationskanal as the type argument. KeyIdMap loads
 * objects through AllObjects or ObjectsByValue and turns them into a lookup from display key to
 * Id. The four-parameter AllObjects composes its own SELECT from TableName and
 * GetColumnNamesAsString, which are declared in the other part of this partial class, and runs it
 * through ObjectsUsingSql. The BuildSelectStatement overloads only return SQL text and do not
 * execute it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	#region Static methods that are not available for our use is ObjectsBase
	public partial class KommunikationskanalBase
	{
		public static Kommunikationskanal NewObject()
				=> Object.NewObject<Kommunikationskanal>();

		public static IDictionary<string, int> KeyIdMap(
				string inverseAttributeName = null,
				object inverseAttributeTarget = null)
		{
			// A target that is null or not an Object gives a null id, which is still passed on to
			// the int? overload of ObjectsByValue.
			int? id = (inverseAttributeTarget as Object)?.Id;
			// A null or empty attribute name ignores the target and maps every object. Each key is
			// the object's ToString text followed by the technical string of its Id, and two
			// objects with the same key make ToDictionary throw ArgumentException. Objects without
			// an Id are filtered out first, so the ?? default fallback is never reached.
			return (string.IsNullOrEmpty(inverseAttributeName)
						? AllObjects()
						: ObjectsByValue(
								inverseAttributeName,
								id))
				.Where(x => x.Id is not null)
				.ToDictionary(
						x => $"{x} {x.v_Id.ToTechnicalString()}",
						x => x.Id ?? default);
		}

		#region AllObjects() retrieves all objects following the read strategy
		public static System.Collections.Generic.IList<Kommunikationskanal> AllObjects(
				DatabaseSettings settings = null)
			=> Object.AllObjects<Kommunikationskanal>(settings);

		public static IList<Kommunikationskanal> AllObjects(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId)
		{
			// Returns at most ten rows, oldest UpdatedOn first with Id breaking ties.
			// additionalJoins sits right after the aliased table so it can refer to x.
			// additionalConditions follows the always-true 1=1 directly, so it must be empty or
			// begin with its own connective such as and. Both strings go into the SQL text
			// unchanged.
			string sql = $@"select top 10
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
			// No settings are passed, so the query runs with the default database settings.
			return ObjectsUsingSql(sql);
		}
		#endregion

		#region ObjectById() retrieving one object uniquely identified by its primary key
		/// <summary>
		/// Find an existing object by its identifier
		/// </summary>
		/// <param name="id"></param>
		/// <param name="settings"></param>
		static public Kommunikationskanal ObjectById(
				int? id,
				DatabaseSettings settings = null)
			=> Object.ObjectById<Kommunikationskanal>(id, settings);

		/// <summary>
		/// Find an existing object by its cross-system loid
		/// </summary>
		/// <param name="loid"></param>
		/// <param name="settings"></param>
		static public Kommunikationskanal ObjectByLoid(
				Guid? loid,
				DatabaseSettings settings = null)
			=> Object.ObjectByLoid<Kommunikationskanal>(loid, settings);
		#endregion

		#region OwnObject() retrieving our own singleton object but only if not having an identifier
		public static Kommunikationskanal OwnObject()
			=> Object.OwnObject<Kommunikationskanal>();
		#endregion

		#region ObjectsByValue() retrieving all object having a certain value as criteria
		/// <summary>
		/// The typed nullable overloads accept a value of the column's type. A bare null literal
		/// matches several of them and will not compile without a cast.
		/// </summary>
		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				bool? value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				Guid? value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				DateTime? value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				int? value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				decimal? value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsByValue(
				string columnName,
				string value)
			=> Object.ObjectsByValue<Kommunikationskanal>(columnName, value);

		public static IList<Kommunikationskanal> ObjectsUsingSql(
				string sql,
				DatabaseSettings settings = null)
			=> Object.ObjectsUsingSql<Kommunikationskanal>(sql, settings);
		#endregion

		#region BuildSelectStatement() building valid SELECT statements
		/// <summary>
		/// value as string turns any non-string value into null before it reaches LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(
				string columnName,
				object value)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), new LikeCondition(columnName, value as string), false);

		public static string BuildSelectStatement(
				string columnName,
				object value)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), new EqualCondition(
					new EqualColumn(columnName),
					value), false);

		public static string BuildSelectStatement(SqlCondition condition)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), condition, (OrderByColumn)null, false);

		public static string BuildSelectStatement(
				SqlCondition condition,
				OrderByColumn orderByColumns)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, (string)null, false);

		/// <summary>
		/// A single order column is wrapped in a one-element array, while null stays null rather
		/// than becoming an empty array.
		/// </summary>
		public static string BuildSelectStatement(
				SqlCondition condition,
				OrderByColumn orderByColumns,
				string name)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);

		public static string BuildSelectStatement(
				SqlCondition condition,
				IList<OrderByColumn> orderByColumns)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, (string)null, false);

		public static string BuildSelectStatement(
				SqlCondition condition,
				IList<OrderByColumn> orderByColumns,
				string tableNameInSql)
			=> Object.BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, tableNameInSql, false);
		#endregion
	}
	#endregion
}
