/*
 * Static query helpers for VerwaltungVonBerechtigungenCore, each handing its call to a generic
 * helper of the shared Object base with this concrete type as the type argument. Callers can load
 * objects by id, Loid, column value, raw SQL or a fixed batched select, or build SQL select text
 * from conditions and order columns. The hand-written batched query builds its select list from
 * the ColumnNames array declared in the other part of this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
   public partial class VerwaltungVonBerechtigungenCoreBase {
      /// <summary>
      /// Gets the column names of the object as a string separated by comma.
      /// </summary>
      public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix+".["+ name + "]")
                .ToCommaSeparatedString(); }
      /// <summary>
      /// Creation goes through the base factory with the concrete subclass as the type argument.
      /// </summary>
      public static VerwaltungVonBerechtigungenCore NewObject() { return Object.NewObject<VerwaltungVonBerechtigungenCore>();}
      /// <summary>
      /// Maps a display key to each object's Id. Without inverseAttributeName all objects are
      /// taken; with it, only those whose column inverseAttributeName holds the Id of
      /// inverseAttributeTarget.
      /// </summary>
      public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) { 
        // A target that is null or not an Object gives a null id, and that null is then the value
        // to match.
        var targetId = (inverseAttributeTarget as Object)?.Id;
        var objects = string.IsNullOrEmpty(inverseAttributeName)
            ? Object.AllObjects<VerwaltungVonBerechtigungenCore>()
            : Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(inverseAttributeName, targetId);
        // Objects without an Id are skipped. The key is the object's ToString() text, a space and
        // the technical form of v_Id, so two objects producing the same key make ToDictionary
        // throw an ArgumentException.
        return objects.Where(x => x.Id.HasValue).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault()); }

      public static IList<VerwaltungVonBerechtigungenCore> AllObjects(DatabaseSettings settings = null)
      {
         return Object.AllObjects<VerwaltungVonBerechtigungenCore>(settings);
      }

      public static IList<VerwaltungVonBerechtigungenCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
      {
         // Returns at most 10 rows ordered by UpdatedOn and then Id, both ascending, so rows
         // sharing a timestamp still come in a fixed order. The table is aliased x, and the select
         // list reads like x.[Id], x.[Loid] and so on. additionalJoins and additionalConditions
         // are inserted as given, so conditions must begin with a connector such as "and" because
         // they follow "1=1".
         var sql = $@"select top 10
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

         return Object.ObjectsUsingSql<VerwaltungVonBerechtigungenCore>(sql);
      }

      public static VerwaltungVonBerechtigungenCore ObjectById(int? id, DatabaseSettings settings = null)
      {
         return Object.ObjectById<VerwaltungVonBerechtigungenCore>(id, settings);
      }

      public static VerwaltungVonBerechtigungenCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
      {
         return Object.ObjectByLoid<VerwaltungVonBerechtigungenCore>(loid, settings);
      }

      /// <summary>
      /// Retrieves the own singleton object
      /// </summary>
      public static VerwaltungVonBerechtigungenCore OwnObject()
      {
         return Object.OwnObject<VerwaltungVonBerechtigungenCore>();
      }

      /// <summary>
      /// These overloads differ only in the type of value, so the argument's compile-time type
      /// picks the overload.
      /// </summary>
      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, bool? value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, Guid? value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, DateTime? value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, int? value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, decimal? value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, string value)
      {
         return Object.ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static IList<VerwaltungVonBerechtigungenCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
      {
         return Object.ObjectsUsingSql<VerwaltungVonBerechtigungenCore>(sql, settings);
      }

      #region Best Practice
      public static readonly string IdentifyingAttributeName = "";

      public static string BuildSelectStatementUsingLike(string columnName, object value)
      {
         // A value that is not a string becomes null through the as-cast before it reaches
         // LikeCondition.
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new LikeCondition(columnName, value as string), false);
      }

      public static string BuildSelectStatement(string columnName, object value)
      {
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new EqualCondition(
            new EqualColumn(columnName), value), false);
      }

      public static string BuildSelectStatement(SqlCondition condition)
      {
         // The null is cast to OrderByColumn so that the overload taking a single order column is
         // chosen over the list overload.
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, (OrderByColumn)null, false);
      }

      public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
      {
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, null, false);
      }

      public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
      {
         // A single order column is wrapped in a one-element array, and a null order column is
         // passed on as null rather than as an array holding null.
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns == null ? null : new[]
                                   {
                                       orderByColumns
                                   }, name, false);
      }

      public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
      {
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, null, false);
      }

      public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
      {
         return Object.BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, tableNameInSql, false);
      }
      #endregion
   }
}
