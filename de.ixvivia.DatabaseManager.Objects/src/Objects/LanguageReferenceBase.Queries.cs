/*
 * Static query helpers for LanguageReference objects. Most members only fix the type argument to
 * LanguageReference, or the type to typeof(LanguageReference), and then forward to the generic
 * methods of Object. KeyIdMap and the SQL variant of AllObjects add their own selection logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class LanguageReferenceBase
    {
        public static LanguageReference NewObject()
        {
            return Charis.Objects.Abstract.Object.NewObject<LanguageReference>();
        }

        /// <summary>
        /// Builds a map from display text to Id. It uses all objects, or only those whose
        /// inverseAttributeName column equals the Id of inverseAttributeTarget. Each key is
        /// ToString followed by the technical form of the Id, and objects without an Id are
        /// skipped. If the target is null or not an Object, the filter value is a null Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null,
            object inverseAttributeTarget = null)
        {
            int? inverseAttributeId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects()
                : ObjectsByValue(inverseAttributeName, inverseAttributeId))
                .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static IList<LanguageReference> AllObjects(DatabaseSettings settings = null) => AllObjects<LanguageReference>(settings);
        /// <summary>
        /// Returns at most ten rows, ordered by UpdatedOn and then by Id. additionalJoins and
        /// additionalConditions are inserted into the SQL text as written, and the 1=1 lets every
        /// condition start with and.
        /// </summary>
        public static IList<LanguageReference> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql($@"select top 10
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
        public static LanguageReference ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<LanguageReference>(id, settings);
        public static LanguageReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<LanguageReference>(loid, settings);
        public static LanguageReference OwnObject() => OwnObject<LanguageReference>();
        /// <summary>
        /// There is one overload for each value type, so a bare null literal as value would not
        /// compile, because the call is ambiguous between them.
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsByValue(string columnName, int? value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsByValue(string columnName, string value) => ObjectsByValue<LanguageReference>(columnName, value);
        public static IList<LanguageReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<LanguageReference>(sql, settings);

        /// <summary>
        /// value is cast with as string, so a value that is not a string gives a null pattern.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) =>
            BuildSelectStatement(typeof(LanguageReference),
                new LikeCondition(columnName, value as string), false);

        public static string BuildSelectStatement(string columnName, object value) =>
            BuildSelectStatement(typeof(LanguageReference),
                new EqualCondition(new EqualColumn(columnName), value), false);

        /// <summary>
        /// The null is cast to OrderByColumn so that the single-column overload is chosen.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) =>
            BuildSelectStatement(typeof(LanguageReference), condition, (OrderByColumn)null, false);

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) =>
            BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, null, false);

        /// <summary>
        /// A single order column is wrapped in a one-element array, and null stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) =>
            BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) =>
            BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, null, false);

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) =>
            BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, tableNameInSql, false);
    }
}
