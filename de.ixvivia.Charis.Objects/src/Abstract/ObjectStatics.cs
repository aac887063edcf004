/*
 * Static entry points of Object for loading objects by id, loid, column value, condition or free
 * SQL, and for creating them on demand. Every query ends in objectsUsingSql, which fetches the
 * rows with the resolved settings and turns each one into an object through ObjectService.Get.
 * BuildSelectStatement supplies the select text for the typed lookups. OwnObject, UserObject,
 * AssureObject and AssureUser look for an existing row first and insert only when none is found,
 * so calling them can write to the database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.Charis.Objects.Abstract
{
    /// <summary>
    /// Loading and creating objects. Without settings the user database is used.
    /// </summary>
    public abstract partial class Object
    {
        /// <summary>
        /// A new object that has no row yet; WriteToDatabase inserts it.
        /// </summary>
        public static T NewObject<T>(DatabaseSettings settings = null, Action<T> beforeInitializing = null) where T : Object, new()
        {
            // Settings are set in the initializer, so the callback and InitializeNewObject already
            // see the target database.
            var obj = new T { DbSettings = settingsOrDefault(settings) };
            // Initializing is true only while the callback and InitializeNewObject run. The
            // finally clears it even when either of them throws, and the exception then reaches
            // the caller.
            obj.Initializing = true;
            try
            {
                beforeInitializing?.Invoke(obj);
                obj.InitializeNewObject();
            }
            finally
            {
                obj.Initializing = false;
            }

            // Reached only when initialization did not throw, so every returned object is marked
            // FinishedLoading.
            obj.FinishedLoading = true;
            return obj;
        }

        /// <summary>
        /// The object owned by the current user where T has an Owner, otherwise the single object
        /// of T. It is created if it does not exist.
        /// </summary>
        public static T OwnObject<T>(DatabaseSettings settings = null) where T : Object, new()
        {
            settings = settingsOrDefault(settings);
            // isOwned decides by reflection. A type with v_Owner gets one object per user, found
            // or created by ownedBy for the current user's Id; any other type gets its first row
            // or a new one. Without a current user name the Id is null, and the result is null.
            return isOwned<T>() ? ownedBy<T>(CurrentUser(settings)?.Id, settings) : assureObject<T>(settings);
        }

        public static T UserObject<T>(string username) where T : Object, new()
        {
            var settings = settingsOrDefault(null);
            // Works like OwnObject for a named user, who is created through AssureUser if missing;
            // it always uses the default settings.
            return isOwned<T>() ? ownedBy<T>(AssureUser(username, settings)?.Id, settings) : assureObject<T>(settings);
        }

        public static T FirstObject<T>(DatabaseSettings settings = null) where T : Object, new()
        {
            return AllObjects<T>(settings).FirstOrDefault();
        }

        public static T AssureObject<T>() where T : Object, new()
        {
            return assureObject<T>(settingsOrDefault(null));
        }

        public static IList<T> AllObjects<T>(DatabaseSettings settings = null) where T : Object, new()
        {
            return ObjectsUsingSql<T>(BuildSelectStatement(typeof(T)), settings);
        }

        public static IList<T> AllObjectsNoParameters<T>() where T : Object, new()
        {
            return AllObjects<T>();
        }

        public static T ObjectById<T>(int? id, DatabaseSettings settings = null) where T : Object, new()
        {
            // A missing id returns null before the cache or the database is asked.
            if (!id.HasValue)
            {
                return null;
            }

            settings = settingsOrDefault(settings);
            // The cache is tried first; only on a miss is the Id column queried with a parameter.
            // The as T cast turns a cached object of another type into a miss.
            return ObjectService.GetFromCache(settings, typeof(T), id) as T ?? objectsByValue<T>("Id", id, settings).FirstOrDefault();
        }

        public static T ObjectByLoid<T>(Guid? loid, DatabaseSettings settings = null) where T : Object, new()
        {
            if (!loid.HasValue)
            {
                return null;
            }

            settings = settingsOrDefault(settings);
            return ObjectService.GetFromCache(settings, typeof(T), loid) as T ?? objectsByValue<T>("Loid", loid, settings).FirstOrDefault();
        }

        public static T ObjectByValue<T>(string columnName, object value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings).FirstOrDefault();
        }

        /// <summary>
        /// The typed overloads all forward to objectsByValue; the overload chosen changes only the
        /// compile-time type of value.
        /// </summary>
        public static IList<T> ObjectsByValue<T>(string columnName, bool? value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, Guid? value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, DateTime? value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, int? value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, decimal? value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, string value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        public static IList<T> ObjectsByValue<T>(string columnName, object value, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, settings);
        }

        /// <summary>
        /// All objects meeting the given SQL condition.
        /// </summary>
        public static IList<T> ObjectsByValue<T>(string condition, DatabaseSettings settings) where T : Object, new()
        {
            // The condition text follows where unchanged, so any column in it needs the alias x,
            // e.g. x.[Name] is null.
            return ObjectsUsingSql<T>(BuildSelectStatement(typeof(T), new TextCondition(condition)), settings);
        }

        public static IList<T> ObjectsByIntValue<T>(string columnName, int? value) where T : Object, new()
        {
            return objectsByValue<T>(columnName, value, null);
        }

        /// <summary>
        /// The statement has to select at least Id, Loid and UpdatedOn; the objects come from the
        /// cache where they are loaded already.
        /// </summary>
        public static IList<T> ObjectsUsingSql<T>(string sql, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsUsingSql<T>(sql, settings);
        }

        public static T ObjectUsingSql<T>(string sql, DatabaseSettings settings = null) where T : Object, new()
        {
            return objectsUsingSql<T>(sql, settings).FirstOrDefault();
        }

        /// <summary>
        /// The condition for rows after the given position in UpdatedOn, Id order, starting with
        /// "and"; empty without a position.
        /// </summary>
        public static string GetKnownUpToSqlCondition(DateTime? knownUpTo, int? knownUpToId, string tableNameInSql)
        {
            if (!knownUpTo.HasValue)
            {
                return "";
            }

            // The format follows the user database: a space between date and time for SQLite, the
            // ISO T otherwise, and three fraction digits. The invariant culture keeps the
            // separators independent of the thread culture.
            var instant = knownUpTo.Value.ToString(DatabaseSettings.UserDatabase?.IsSqlite == true ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (!knownUpToId.HasValue)
            {
                // Without an id only strictly later instants qualify, so rows that share the last
                // known instant are not returned again.
                return $"and {tableNameInSql}.[UpdatedOn]>'{instant}'";
            }

            // With an id the position is the pair (UpdatedOn, Id): a later instant, or the same
            // instant with a higher Id. For id 42 and alias x this gives: and (x.[UpdatedOn]>'t'
            // or (x.[UpdatedOn]='t' and x.[Id]>42)), where t is the formatted instant.
            return $"and ({tableNameInSql}.[UpdatedOn]>'{instant}' or ({tableNameInSql}.[UpdatedOn]='{instant}' and {tableNameInSql}.[Id]>{knownUpToId.Value.ToString(CultureInfo.InvariantCulture)}))";
        }

        /// <summary>
        /// Selects the ColumnNames of the type from its table, or from tableNameInSql, under the
        /// alias x that the SqlHelper columns use. Without order columns the rows come in SortKey
        /// order.
        /// </summary>
        public static string BuildSelectStatement(Type type, SqlCondition condition = null, IList<OrderByColumn> orderByColumns = null, string tableNameInSql = null, bool distinct = false)
        {
            // Null or empty column names fall back to x.*, so every column of the table is
            // selected.
            var columns = type.GetColumnNames();
            var columnList = columns?.Any() == true ? string.Join(", ", columns.Select(x => $"x.[{x}]")) : "x.*";
            var where = condition?.ToString();
            var order = orderByColumns?.Where(x => x != null).ToList();
            // Null entries are dropped, so a list holding only nulls also falls back to SortKey.
            var orderBy = order?.Any() == true ? string.Join(", ", order) : "x.[SortKey]";

            // For a type with columns Id and Name, no condition and no order, this yields: select
            // x.[Id], x.[Name] from [T] x order by x.[SortKey]. A condition whose text is empty
            // adds no where clause.
            return $"select {(distinct ? "distinct " : "")}{columnList} from [{tableNameInSql ?? type.GetTableName()}] x" +
                   (string.IsNullOrEmpty(where) ? "" : $" where {where}") +
                   $" order by {orderBy}";
        }

        public static string BuildSelectStatement(Type type, SqlCondition condition, bool distinct)
        {
            // The cast to IList picks the main overload; a bare null would also fit the overloads
            // that take one OrderByColumn.
            return BuildSelectStatement(type, condition, (IList<OrderByColumn>)null, null, distinct);
        }

        public static string BuildSelectStatement(Type type, SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(type, condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(Type type, SqlCondition condition, OrderByColumn orderByColumns, bool distinct)
        {
            return BuildSelectStatement(type, condition, orderByColumns, null, distinct);
        }

        public static string BuildSelectStatement(Type type, SqlCondition condition, OrderByColumn orderByColumns, string tableNameInSql, bool distinct = false)
        {
            // One order column is wrapped in a one-element array; null stays null, so the SortKey
            // default applies.
            return BuildSelectStatement(type, condition, orderByColumns == null ? null : new[] { orderByColumns }, tableNameInSql, distinct);
        }

        /// <summary>
        /// The user whose UserName is the login name of the current process.
        /// </summary>
        public static Objects.User CurrentUser(DatabaseSettings settings = null)
        {
            return AssureUser(UserEnvironment.CurrentUserName(), settings);
        }

        public static int? CurrentUserId()
        {
            return CurrentUser(settingsOrDefault(null))?.Id;
        }

        /// <summary>
        /// The user with the given name, created if there is none.
        /// </summary>
        public static Objects.User AssureUser(string username, DatabaseSettings settings)
        {
            // Null or empty names return null and create nothing.
            if (string.IsNullOrEmpty(username))
            {
                return null;
            }

            settings = settingsOrDefault(settings);
            // The name is matched exactly through a parameter; when several rows match, the first
            // in SortKey order is returned.
            var user = objectsByValue<Objects.User>("UserName", username, settings).FirstOrDefault();
            if (user != null)
            {
                return user;
            }

            // The new user is written at once, so the returned object already has its row.
            user = NewObject<Objects.User>(settings);
            user.UserName = username;
            user.WriteToDatabase();
            return user;
        }

        private static IList<T> objectsByValue<T>(string columnName, object value, DatabaseSettings settings) where T : Object, new()
        {
            settings = settingsOrDefault(settings);
            // A null value gets no DbParameter; the condition text then comes from
            // ToSqlEqualConditionWithParameter with that null.
            var parameters = value == null ? Array.Empty<DbParameter>() : new[] { createDbParameter(settings, columnName, value) };
            // The column name goes into the text with the prefix x., the alias used by
            // BuildSelectStatement, so it must name a column of T's table.
            return objectsUsingSql<T>(BuildSelectStatement(typeof(T), new TextCondition("x." + columnName.ToSqlEqualConditionWithParameter(value))), settings, parameters);
        }

        private static IList<T> objectsUsingSql<T>(string sql, DatabaseSettings settings, params DbParameter[] parameters) where T : Object, new()
        {
            settings = settingsOrDefault(settings);
            // Rows that ObjectService.Get turns into null are dropped, so the list can be shorter
            // than the row count. ToList runs the query before the method returns.
            return Database.FetchAllRows(settings.ConnectionString(), sql, parameters)
                           .Select(row => ObjectService.Get<T>(settings, row))
                           .Where(x => x != null)
                           .ToList();
        }

        private static T assureObject<T>(DatabaseSettings settings) where T : Object, new()
        {
            // Only an empty table leads to a new object, which is written at once; otherwise the
            // first row in SortKey order is returned.
            var obj = FirstObject<T>(settings);
            if (obj != null)
            {
                return obj;
            }

            obj = NewObject<T>(settings);
            obj.WriteToDatabase();
            return obj;
        }

        private static bool isOwned<T>()
        {
            // GetProperty with a name alone finds public members only, so a non-public v_Owner
            // does not count.
            return typeof(T).GetProperty("v_Owner") != null;
        }

        private static T ownedBy<T>(int? userId, DatabaseSettings settings) where T : Object, new()
        {
            if (!userId.HasValue)
            {
                return null;
            }

            var obj = objectsByValue<T>("Owner", userId, settings).FirstOrDefault();
            if (obj != null)
            {
                return obj;
            }

            obj = NewObject<T>(settings);
            // The owner is set before the first write, so the inserted row already carries it and
            // later lookups by Owner find it.
            obj.SetPropertyId("Owner", userId);
            obj.WriteToDatabase();
            return obj;
        }

        /// <summary>
        /// A condition given as SQL text.
        /// </summary>
        private class TextCondition : SqlCondition
        {
            private readonly string text;

            /// <summary>
            /// Wraps SQL text where a SqlCondition is expected; ToString hands the text back
            /// unchanged for the where clause.
            /// </summary>
            public TextCondition(string text)
            {
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
