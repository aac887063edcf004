using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Humanizer;
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using System.Collections.Generic;
using System.Collections;
using de.ixvivia.Charis.Conf;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using System.Data.Common;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// This is the basic class of an object implementing DbO
    /// </summary>
    public abstract partial class AdministrationOfLanguagesBase : Object
    {

        // RESTRICTIONS
        // Children have to implement 
        // - nothing 
        
        // PUBLIC STATIC MEMBERS  =========================================================================================



        /// <summary>
        /// the table name of the object in the database
        /// </summary>
        new public static readonly string TableName = "AdministrationOfLanguages";
        

        /// <summary>
        /// name of all columns in the database
        /// </summary>
        new public static readonly string[] ColumnNames =
            [
"Id",
"Loid",
"CreatedOn",
"UpdatedOn",
"SortKey",
"Owner"];


        /// <summary>
        /// name of all columns in the database
        /// </summary>
        new public static readonly string[] AllColumnNames =
        [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner"];

       
        /// <summary>
        /// the attribute name to be used when the object is used to identify another 
        /// object
        /// </summary>
        new public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// of compositions (n:m or 1:1 relations), not used by all objects
        /// </summary>
        new public static readonly string[]
            CompositionPropertyNames = [];

        /// <summary>
        /// maps a describing key of each object to its id
        /// </summary>
        /// <param name="inverseAttributeName">name of the column referencing the target, all objects if empty</param>
        /// <param name="inverseAttributeTarget">the referenced target object</param>
        /// <returns>dictionary of key and id</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object, or is null, yields a null id, so the lookup then
            // matches rows whose column has no reference.
            var targetId = (inverseAttributeTarget as Object)?.Id;
            var objects = string.IsNullOrEmpty(inverseAttributeName)
                ? Object.AllObjects<AdministrationOfLanguages>(null)
                : Object.ObjectsByValue<AdministrationOfLanguages>(inverseAttributeName, targetId, null);
            // Rows without an Id are skipped because the map value is the id itself; keys join the
            // object's text and its technical id string, so two objects with the same text still
            // get distinct keys.
            return objects
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Loads every row of the table, using the default settings when none are given.
        /// </summary>
        public static IList<AdministrationOfLanguages> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<AdministrationOfLanguages>(settings);
        }

        /// <summary>
        /// Pages through the table ten rows at a time in UpdatedOn then Id order; passing the last
        /// UpdatedOn and Id already seen as knownUpTo and knownUpToId continues after that row.
        /// </summary>
        public static IList<AdministrationOfLanguages> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // The joins and conditions are pasted into the statement as raw text, so
            // additionalConditions must start with its own "and"; "1=1" lets it be empty.
            return Object.ObjectsUsingSql<AdministrationOfLanguages>(
                $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\n" +
                $"from \r\n    {TableName} x\r\n    {additionalJoins}\r\n" +
                $"where\r\n    1=1\r\n    {additionalConditions}\r\n    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n" +
                "order by\r\n    x.UpdatedOn asc,\r\n    x.Id asc", null);
        }

        /// <summary>
        /// A null id is passed through to the shared lookup unchanged.
        /// </summary>
        public static AdministrationOfLanguages ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<AdministrationOfLanguages>(id, settings);
        }

        public static AdministrationOfLanguages ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<AdministrationOfLanguages>(loid, settings);
        }

        /// <summary>
        /// Returns the record of this type that belongs to the current context, as resolved by the
        /// shared base.
        /// </summary>
        public static AdministrationOfLanguages OwnObject()
        {
            return Object.OwnObject<AdministrationOfLanguages>();
        }

        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value bool</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, bool? value)
        {
            // Each typed overload only fixes the value type so a null literal picks one overload;
            // all delegate to the same generic search.
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value Guid</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value DateTime</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value int</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value decimals</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        /// <summary>
        /// AdministrationOfLanguages objects by value of columnName
        /// </summary>
        /// <param name="columnName">name of column to select</param>
        /// <param name="value">value string</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        /// <summary>
        /// AdministrationOfLanguages objects by custom sql
        /// </summary>
        /// <param name="sql">sql statement selecting the objects</param>
        /// <returns>list of AdministrationOfLanguages</returns>
        public static IList<AdministrationOfLanguages>
        ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // The statement must select the columns expected by this type, for example by using
            // GetColumnNamesAsString.
            return ObjectsUsingSql<AdministrationOfLanguages>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string becomes null for the like condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), new LikeCondition(columnName, value as string), false);
        }
        
        /// <summary>
        /// Matches rows whose column equals the value exactly.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), new EqualCondition(new EqualColumn(columnName), value), false);
        }
        /// <summary>
        /// The cast on null selects the overload that takes a single order column.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, (OrderByColumn)null, false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, null, false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element list, and a missing one stays null
            // rather than becoming an empty list.
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns == null ? null : [ orderByColumns ], name, false);
        }


        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, null, false);
        }
        

        /// <summary>
        /// tableNameInSql sets the alias used for the table in the generated statement.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, tableNameInSql, false);
        }

        /// <summary>
        /// Gets the column names as a comma separated string.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns>System.String.</returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" the result is x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn],
            // x.[SortKey], x.[Owner]; brackets keep column names that are reserved words valid.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        /// <summary>
        /// Creates an empty new object
        /// </summary>
        /// <returns>AdministrationOfLanguages object</returns>
        public static AdministrationOfLanguages NewObject()
        {
            // The returned object is new and has no Id until it is saved.
            return NewObject<AdministrationOfLanguages>();
        }
    }
}
