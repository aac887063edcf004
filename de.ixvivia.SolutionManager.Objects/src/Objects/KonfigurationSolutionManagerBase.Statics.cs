/*
 * Static query helpers for KonfigurationSolutionManager records: the table name, the column list,
 * row lookups and SQL select builders. Almost every method forwards to a generic base method with
 * KonfigurationSolutionManager as the type argument, so callers get typed results.
 * GetColumnNamesAsString turns ColumnNames into the select list that the paged AllObjects query
 * embeds under the alias "x". KeyIdMap reads either all rows or a filtered set through AllObjects
 * or ObjectsByValue and maps a display key to each row's Id.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using SqlType = System.Data.SqlDbType;

#region --- using directives ---

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;

#endregion --- using directives ---

namespace de.ixvivia.SolutionManager.Objects.Objects
{
  public abstract partial class KonfigurationSolutionManagerBase
  {
    #region public read-only properties

    /// <summary>
    /// generated property that returns the name of the related table
    /// </summary>
    public static readonly string TableName = "KonfigurationSolutionManager";

    /// <summary>
    /// generated property that returns the column names as string array
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "StandardIcon", "EigeneOrganisation" };

    /// <summary>
    /// Holds the same seven names as ColumnNames, in the same order.
    /// </summary>
    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "StandardIcon", "EigeneOrganisation" };

    /// <summary>
    /// Each name is wrapped in brackets and prefixed, so prefix "x" turns "Id" into "x.[Id]", and
    /// the entries are joined by ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }

        /// <summary>
    /// Alle ValueHolding-Properties die parallel zu den XxxComposition-Properties verwendet werden können
    /// </summary>
    public static readonly string[] CompositionPropertyNames = { "StandardwerteFürModelldatenbanken", "StandardwerteFürBenutzerdatenbanken" }; 

    #endregion public read-only properties

    #region public static methods

    /// <summary>
    /// Fixes the type argument of the generic NewObject so callers get a
    /// KonfigurationSolutionManager without naming the type.
    /// </summary>
    public static KonfigurationSolutionManager NewObject()
    {
      return NewObject<KonfigurationSolutionManager>();
    }


    /// <summary>
    /// Ermittelt ein IDictionary, das vom eindeutigen String-Key verweist auf den Int-Identifier des jeweiligen Object dieser Tabelle.
    /// </summary>
    /// <param name="inverseAttributeName">Der Name des in der returnierten Object Liste zu berücksichtigenden Attributs.</param>
    /// <param name="inverseAttributeTarget">Der Wert des Attributs inverseAttributeName, das der result haben soll. Falls inverseAttributeName berücksichtigt werden soll, aber kein Wert benötigt wird, inverseAttributeTarget mit <code><see langword="new"/> object()</code> aufrufen. Wird der Parameter weggelassen oder <code>null</code> übergeben, wird kein Filter berücksichtigt.</param>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      // targetId is null unless the target is a persistent Object, so passing new object() filters
      // the named column against null, as the summary describes.
      var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
      // Because targetId is an int?, the int? overload of ObjectsByValue is chosen. Rows without
      // an Id are dropped. The key is the object's ToString text, a space and the technical string
      // of v_Id. If two rows produce the same key, ToDictionary throws an ArgumentException.
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    /// <summary>
    /// ermittelte alle Datensaetze vom Typ KonfigurationSolutionManagerBase
    /// </summary>
    public static IList<KonfigurationSolutionManager> AllObjects(DatabaseSettings settings = null) => AllObjects<KonfigurationSolutionManager>(settings);

    /// <summary>
    /// Get Objects from the related database table in reverse update ordering
    /// </summary>
    public static IList<KonfigurationSolutionManager> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<KonfigurationSolutionManager>(@$"select top 10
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

    /// <summary>
    /// A null id or loid is handed on unchanged to the generic lookup, and the optional settings
    /// select the database used.
    /// </summary>
    public static KonfigurationSolutionManager ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<KonfigurationSolutionManager>(id, settings);

    public static KonfigurationSolutionManager ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<KonfigurationSolutionManager>(loid, settings);

    /// <summary>
    /// Forwards to the generic OwnObject with this record type.
    /// </summary>
    public static KonfigurationSolutionManager OwnObject() => OwnObject<KonfigurationSolutionManager>();

    /// <summary>
    /// The overloads differ only in the value's type, and the compiler picks the generic
    /// ObjectsByValue that matches the column's data type.
    /// </summary>
    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, int? value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    public static IList<KonfigurationSolutionManager> ObjectsByValue(string columnName, string value) => ObjectsByValue<KonfigurationSolutionManager>(columnName, value);

    /// <summary>
    /// The SQL text is run as given, and its rows are materialized as KonfigurationSolutionManager
    /// objects.
    /// </summary>
    public static IList<KonfigurationSolutionManager> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<KonfigurationSolutionManager>(sql, settings);
    #endregion public static methods

    #region public virtual methods
    #endregion public virtual methods
    #region public static methods
    /// <summary>
    /// value is cast with "as string", so any non-string value, such as an int, reaches
    /// LikeCondition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), new LikeCondition(columnName, value as string));
    }

    /// <summary>
    /// Builds an equality filter on one column, passing value unchanged to EqualCondition.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), new EqualCondition(new EqualColumn(columnName), value));
    }

    /// <summary>
    /// Lets callers supply any prebuilt SqlCondition while the table type stays fixed.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), condition);
    }


    /// <summary>
    /// Forwards a single OrderByColumn unchanged to the base builder.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array, and a null order column is passed
      // on as null rather than as an empty array.
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), condition, orderByColumns != null ? new[] { orderByColumns } : null, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), condition, orderByColumns);
    }


    /// <summary>
    /// tableNameInSql is passed as the final argument to the base builder.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return BuildSelectStatement(typeof(KonfigurationSolutionManager), condition, orderByColumns, tableNameInSql);
    }
    #endregion public static methods

    #region public virtual methods
    #endregion public virtual methods

    public static readonly string IdentifyingAttributeName = "";
  }
}
