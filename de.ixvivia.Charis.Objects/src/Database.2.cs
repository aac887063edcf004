using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Microsoft.SqlServer.Types;

// ReSharper disable InconsistentNaming

namespace de.ixvivia.Charis.Objects;

public static class Database
    {
        /// <summary>
        /// Shared lock for ExecuteTextCommandNonQuery, ExecuteNonQuery and InsertRow, so only one
        /// of these write paths runs at a time within the process; the fetch and scalar methods
        /// never take it and can run alongside a write.
        /// </summary>
        private static readonly object database = new object();

        public static string ToSqlAssignmentWithParameter(this string columnName) => "[" + columnName + "]=@" + columnName;

        /// <summary>
        /// These wrapper overloads read _Value through ?., so overload resolution lands on the
        /// nullable-primitive overloads below; a null wrapper therefore gives the same "[col]=null"
        /// text as a wrapper whose value is null.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, BooleanValue value) => columnName.ToSqlAssignment(value?._Value);
        public static string ToSqlAssignment(this string columnName, BytesValue value) => columnName.ToSqlAssignment(value?._Value);
        public static string ToSqlAssignmentConvert(this string columnName, BytesValue value) => columnName.ToSqlAssignmentConvert(value?._Value);
        public static string ToSqlAssignment(this string columnName, GuidValue value) => columnName.ToSqlAssignment(value?._Value);
        public static string ToSqlAssignment(this string columnName, InstantValue value) => columnName.ToSqlAssignment(value?._Value);
        /// <summary>
        /// DateValue goes to ToSqlAssignmentWithDate rather than the DateTime overload, so only the
        /// calendar date is written and any time of day is dropped.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, DateValue value) => columnName.ToSqlAssignmentWithDate(value?._Value);
        public static string ToSqlAssignment(this string columnName, TimeValue value) => columnName.ToSqlAssignment(value?._Value);
        public static string ToSqlAssignment(this string columnName, IntegerValue value) => columnName.ToSqlAssignment(value?._Value);
        public static string ToSqlAssignment(this string columnName, RealValue value) => columnName.ToSqlAssignment(value?._Value);
        /// <summary>
        /// Keyboard shortcuts and URLs end up as string literals, so they need the settings that
        /// decide between the plain and the N-prefixed quote form.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, KeyboardShortcutValue value, DatabaseSettings settings) => columnName.ToSqlAssignment(value?._Value, settings);
        public static string ToSqlAssignment(this string columnName, UrlValue value, DatabaseSettings settings) => columnName.ToSqlAssignment(value?.ValueAsString, settings);

        /// <summary>
        /// Uses the value's string form as well-known text, doubles its single quotes, and passes
        /// it to geography::STGeomFromText with spatial reference id 4326; a missing wrapper or
        /// missing value writes a SQL null instead.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, GeographyValue value)
        {
            if (value?._Value == null) return "[" + columnName + "]=null";
            var wellKnownText = $"{value._Value}".Replace("'", "''");
            return $"[{columnName}]=geography::STGeomFromText('{wellKnownText}', 4326)";
        }

        /// <summary>
        /// A reference is stored by its Id alone; a null reference yields "[col]=null" through the
        /// nullable overload that matches the type of Id.
        /// </summary>
        public static string ToSqlAssignment<T>(this string columnName, ReferenceByIdValue<T> value) where T : Abstract.Object, new() => columnName.ToSqlAssignment(value?.Id);

        /// <summary>
        /// Writes a bit literal: null becomes "[col]=null", true becomes "[Active]=1" and false
        /// becomes "[Active]=0".
        /// </summary>
        public static string ToSqlAssignment(this string columnName, bool? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            if (value.Value) return "[" + columnName + "]=1";
            return "[" + columnName + "]=0";
        }

        /// <summary>
        /// The Guid is written in its default hyphenated string form inside single quotes; no N
        /// prefix is needed because the text holds only hex digits and hyphens.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, Guid? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return $"[{columnName}]='{value}'";
        }

        /// <summary>
        /// Writes the timestamp as quoted text in the year-month-day, T, hour:minute:second
        /// pattern; fractional seconds are not part of the format, so they are lost on write.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, DateTime? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return $"[{columnName}]='{value:yyyy-MM-ddTHH:mm:ss}'";
        }

        /// <summary>
        /// Only year, month and day are written, so any time of day in the value is dropped before
        /// it reaches the column.
        /// </summary>
        public static string ToSqlAssignmentWithDate(this string columnName, DateTime? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return $"[{columnName}]='{value:yyyy-MM-dd}'";
        }

        /// <summary>
        /// Writes the hours, minutes and seconds parts of the span; the days part is not in the
        /// format, so a span of 1 day 2:03:04 is written as '02:03:04'.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, TimeSpan? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return $"[{columnName}]='{value:hh\\:mm\\:ss}'";
        }

        /// <summary>
        /// Invariant culture keeps the literal free of culture-specific digit grouping or signs, so
        /// -5 is written as "[Qty]=-5" under any thread culture.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, int value) => "[" + columnName + "]=" + value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Null writes "[col]=null"; any other value is written as an invariant-culture number, the
        /// same as the non-nullable int overload.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, int? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return "[" + columnName + "]=" + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same rule as the int overload, with a 64-bit value written in invariant culture.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, long? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return "[" + columnName + "]=" + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Invariant culture makes the decimal separator a dot whatever the thread culture, so
        /// 1234.5 is written as "1234.5" and never as "1234,5".
        /// </summary>
        public static string ToSqlAssignment(this string columnName, decimal? value)
        {
            if (!value.HasValue) return "[" + columnName + "]=null";
            return "[" + columnName + "]=" + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the bytes as a quoted text literal: {0x01, 0xAB} becomes "[col]='0x01ab'", which
        /// the server receives as a string rather than a binary literal; an empty array gives '0x'.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, byte[] value)
        {
            if (value == null) return "[" + columnName + "]=null";
            return $"[{columnName}]='0x{toHexString(value)}'";
        }

        /// <summary>
        /// Here the hex is unquoted, so the server reads 0x... as a binary literal, and convert to
        /// varbinary(max) with style 1 turns it into the column's binary form; {0x01, 0xAB} gives
        /// "convert(varbinary(max), 0x01ab, 1)".
        /// </summary>
        public static string ToSqlAssignmentConvert(this string columnName, byte[] value)
        {
            if (value == null) return "[" + columnName + "]=null";
            return $"[{columnName}]=convert(varbinary(max), 0x{toHexString(value)}, 1)";
        }

        /// <summary>
        /// Each byte becomes exactly two lowercase hex digits, so the builder is sized to twice the
        /// byte count up front; an empty collection yields an empty string.
        /// </summary>
        private static string toHexString(IReadOnlyCollection<byte> bytes)
        {
            var result = new StringBuilder(bytes.Count * 2);
            foreach (var b in bytes) result.Append($"{b:x2}"); // always use culture invariant format here
            return result.ToString();
        }

        /// <summary>
        /// Settings may be omitted; the quoting helper then falls back to
        /// DatabaseSettings.UserDatabase to choose the literal prefix.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, StringValue value, DatabaseSettings settings = null) => columnName.ToSqlAssignment(value?._Value, settings);

        /// <summary>
        /// Only null is checked here, but the quoting helper also turns an empty string into an
        /// unquoted null, so "" is stored as SQL null and never as an empty string.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, string value, DatabaseSettings settings)
        {
            if (value == null) return "[" + columnName + "]=null";
            return "[" + columnName + "]=" + value.toSqlStringValue(settings);
        }

        /// <summary>
        /// The shortcut is stored through its ToString text, quoted like any other string, so an
        /// empty text also becomes SQL null.
        /// </summary>
        public static string ToSqlAssignment(this string columnName, KeyboardShortcut value, DatabaseSettings settings)
        {
            if (value == null) return "[" + columnName + "]=null";
            return "[" + columnName + "]=" + value.ToString().toSqlStringValue(settings);
        }

        public static string ToSqlEqualConditionWithParameter(this string columnName, object value)
        {
            if (value == null) return "[" + columnName + "] is null";
            return "[" + columnName + "]=@" + columnName;
        }

        /// <summary>
        /// Unlike the nullable overloads, the value is interpolated without naming a culture.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, int value) => $"[{columnName}]={value}";

        /// <summary>
        /// Only true tests "=1"; false and null both produce the same condition, which matches rows
        /// holding 0 and rows holding null.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, bool? value) => value == true ? "[" + columnName + "]=1" : $"([{columnName}] is null or [{columnName}]=0)"; // single equal, if someone uses '[column] is null' then [column] is not an empty bool, but has a value

        /// <summary>
        /// Uses the same quoted Guid form as ToSqlAssignment, so a condition matches text that was
        /// written by the assignment overload.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, Guid? value)
        {
            if (!value.HasValue) return "[" + columnName + "] is null"; // single equal, if someone uses '[column] is null' then [column] is not an empty guid, but has a value
            return $"[{columnName}]='{value}'";
        }

        /// <summary>
        /// Checks the runtime type first: a DateValue passed as an InstantValue is compared by
        /// calendar day only, and every other instant is compared down to the millisecond through
        /// the DateTime? overload.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, InstantValue value)
        {
            if (value is DateValue dateValue) return columnName.ToSqlEqualCondition(dateValue);
            return columnName.ToSqlEqualCondition(value?._Value);
        }

        /// <summary>
        /// Formats both sides as 'yyyyMMdd' text, so a stored value with any time of day still
        /// matches the same calendar day; a null wrapper or null value gives "is null".
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, DateValue value) => value == null || !value._Value.HasValue ? "[" + columnName + "] is null" : $"format([{columnName}], 'yyyyMMdd')='{value._Value:yyyyMMdd}'";

        /// <summary>
        /// Both sides are formatted as 17-digit text running from year to milliseconds, with no
        /// separators, so equality holds only when the values agree to the millisecond.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, DateTime? value) => !value.HasValue ? "[" + columnName + "] is null" : $"format([{columnName}], 'yyyyMMddHHmmssfff')='{value.Value:yyyyMMddHHmmssfff}'";

        /// <summary>
        /// Null becomes "is null"; any other value is compared as an invariant-culture number.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, int? value)
        {
            if (!value.HasValue) return "[" + columnName + "] is null";
            return "[" + columnName + "]=" + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null becomes "is null", and the decimal is written with a dot separator whatever the
        /// thread culture.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, decimal? value)
        {
            if (!value.HasValue) return "[" + columnName + "] is null";
            return "[" + columnName + "]=" + value.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value goes into the pattern unchanged apart from quote doubling, so % and _ written
        /// by the caller act as LIKE wildcards; a null value gives "is null".
        /// </summary>
        public static string ToSqlLikeCondition(this string columnName, string value, DatabaseSettings settings = null) => value == null ? "[" + columnName + "] is null" : "[" + columnName + "] like " + value.toSqlStringValue(settings ?? DatabaseSettings.UserDatabase);

        /// <summary>
        /// Null and empty both give "is null", which matches how the assignment overloads store an
        /// empty string as SQL null.
        /// </summary>
        public static string ToSqlEqualCondition(this string columnName, string value, DatabaseSettings settings = null) => string.IsNullOrEmpty(value) ? "[" + columnName + "] is null" : "[" + columnName + "]=" + value.toSqlStringValue(settings ?? DatabaseSettings.UserDatabase);

        /// <summary>
        /// Wraps the text in % on both sides to find it anywhere in the column; % and _ inside the
        /// value still act as wildcards.
        /// </summary>
        public static string ToSqlIncludesCondition(this string columnName, string value, DatabaseSettings settings = null) => value == null ? "[" + columnName + "] is null" : "[" + columnName + "] like " + value.toSqlIncludesStringValue(settings ?? DatabaseSettings.UserDatabase);

        /// <summary>
        /// Appends % only at the end, so "abc" becomes like N'abc%'.
        /// </summary>
        public static string ToSqlStartsWithCondition(this string columnName, string value, DatabaseSettings settings = null) => value == null ? "[" + columnName + "] is null" : "[" + columnName + "] like " + value.toSqlStartsWithStringValue(settings ?? DatabaseSettings.UserDatabase);

        /// <summary>
        /// Prepends % only at the start, so "abc" becomes like N'%abc'.
        /// </summary>
        public static string ToSqlEndsWithCondition(this string columnName, string value, DatabaseSettings settings = null) => value == null ? "[" + columnName + "] is null" : "[" + columnName + "] like " + value.toSqlEndsWithStringValue(settings ?? DatabaseSettings.UserDatabase);

        /// <summary>
        /// Central string quoting: an empty string or null becomes an unquoted null, single quotes
        /// are doubled (O'Brien becomes N'O''Brien'), and the N prefix is left out only when the
        /// settings say SQLite; if UserDatabase is itself null, the ?. check treats the target as
        /// non-SQLite.
        /// </summary>
        private static string toSqlStringValue(this string value, DatabaseSettings settings)
        {
            if (settings == null) settings = DatabaseSettings.UserDatabase;
            if (string.IsNullOrEmpty(value)) return "null";
            var result = value.Replace("'", "''");
            return settings?.IsSqlite == true ? "'" + result + "'" : "N'" + result + "'";
        }

        /// <summary>
        /// Same quoting as toSqlStringValue, with a leading % inside the quotes.
        /// </summary>
        private static string toSqlEndsWithStringValue(this string value, DatabaseSettings settings)
        {
            if (settings == null) settings = DatabaseSettings.UserDatabase;
            if (string.IsNullOrEmpty(value)) return "null";
            var result = value.Replace("'", "''");
            return settings?.IsSqlite == true ? "'%" + result + "'" : "N'%" + result + "'";
        }

        /// <summary>
        /// Same quoting as toSqlStringValue, with a trailing % inside the quotes.
        /// </summary>
        private static string toSqlStartsWithStringValue(this string value, DatabaseSettings settings)
        {
            if (settings == null) settings = DatabaseSettings.UserDatabase;
            if (string.IsNullOrEmpty(value)) return "null";
            var result = value.Replace("'", "''");
            return settings?.IsSqlite == true ? "'" + result + "%'" : "N'" + result + "%'";
        }

        /// <summary>
        /// Same quoting as toSqlStringValue, with % on both sides inside the quotes.
        /// </summary>
        private static string toSqlIncludesStringValue(this string value, DatabaseSettings settings)
        {
            if (settings == null) settings = DatabaseSettings.UserDatabase;
            if (string.IsNullOrEmpty(value)) return "null";
            var result = value.Replace("'", "''");
            return settings?.IsSqlite == true ? "'%" + result + "%'" : "N'%" + result + "%'";
        }

        /// <summary>
        /// Runs against the user database; if UserDatabase is null, the connection string is null
        /// and the overload below throws "connection string is empty".
        /// </summary>
        public static IList<IDictionary<string, object>> FetchAllRows(string sql)
        {
            return FetchAllRows(DatabaseSettings.UserDatabase?.ConnectionString(), sql);
        }

        /// <summary>
        /// Reads every row into a list of column-name dictionaries and returns an empty list when
        /// there are no rows. The empty-connection-string check sits outside the try, so that
        /// exception is neither wrapped nor timed. A result with two columns of the same name makes
        /// Dictionary.Add throw, which is then wrapped like any other failure.
        /// </summary>
        public static IList<IDictionary<string, object>> FetchAllRows(string connectionString, string sql)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            // Start time for the LogDuration call in the finally block, which runs on success and
            // on failure alike.
            var sw = DateTime.Now;
            try
            {
                var result = new List<IDictionary<string, object>>();

                using (var connection = SqlFactory.CreateConnection(connectionString))
                {
                    connection.Open();
                    try
                    {
                        if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                        using (var createCommand = SqlFactory.CreateCommand(sql, connection))
                        using (var reader = createCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var columns = new Dictionary<string, object>();
                                // Each value passes through readValue, so a database null arrives
                                // as a C# null and other values arrive converted by their provider
                                // type name.
                                for (var i = 0; i < reader.FieldCount; i++)
                                {
                                    columns.Add(reader.GetName(i), reader.readValue(i));
                                }

                                result.Add(columns);
                            }

                            reader.Close();
                            return result;
                        }
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps any open, read or conversion failure with the method name and the full SQL
                // text, keeping the original as the inner exception.
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sql, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, sql);
            }
        }

        /// <summary>
        /// Returns only the first row as a column-name dictionary; further rows are not read, and
        /// the checks, wrapping and timing are the same as in FetchAllRows.
        /// </summary>
        public static IDictionary<string, object> Fetch1Row(string connectionString, string sql)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            var sw = DateTime.Now;
            try
            {
                using (var connection = SqlFactory.CreateConnection(connectionString))
                {
                    connection.Open();
                    try
                    {
                        if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                        using (var createCommand = SqlFactory.CreateCommand(sql, connection))
                        using (var reader = createCommand.ExecuteReader())
                        {
                            // An empty result yields null rather than an empty dictionary, so
                            // callers must check for null.
                            if (!reader.Read()) return null;
                            var result = new Dictionary<string, object>();
                            for (var i = 0; i < reader.FieldCount; i++)
                            {
                                result.Add(reader.GetName(i), reader.readValue(i));
                            }

                            reader.Close();
                            return result;
                        }
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sql, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, sql);
            }
        }

        /// <summary>
        /// Lists table names for either database kind. SQLite names come from sqlite_master,
        /// skipping its internal sqlite_ tables. SQL Server names come from sp_tables, where tables
        /// owned by dbo come back as bare names and tables with other owners come back in the
        /// "owner].[name" form that ExistingColumns splits again. Any failure, including a null
        /// settings argument, is wrapped with the method name.
        /// </summary>
        public static IList<string> ExistingTables(DatabaseSettings settings)
        {
            try
            {
                if (settings.IsSqlite)
                {
                    var result = new List<string>();
                    // The alias [Name] fixes the key that the row dictionary is read with; rows
                    // whose name is missing or empty are dropped.
                    var tables = FetchAllRows(settings.ConnectionString(), "select name [Name]from sqlite_master where type ='table' and name not like 'sqlite_%'").Select(row => (row["Name"] as string) ?? "").Where(x => !string.IsNullOrEmpty(x)).ToList();
                    if (!tables.Any()) return result;
                    result.AddRange(tables);
                    return result;
                }
                else
                {
                    var result = new List<string>();
                    var tables = FetchAllRows(settings.ConnectionString(), "exec sp_tables");
                    if (!tables.Any()) return result;
                    foreach (var entry in tables)
                    {
                        var owner = entry["TABLE_OWNER"] as string;
                        // Rows with no owner, and rows owned by sys or INFORMATION_SCHEMA, are
                        // skipped, so system catalog objects never show up in the list.
                        if (string.IsNullOrEmpty(owner) || "sys".Equals(owner, StringComparison.OrdinalIgnoreCase) || "INFORMATION_SCHEMA".Equals(owner, StringComparison.OrdinalIgnoreCase)) continue; // ignore system tables
                        var name = entry["TABLE_NAME"] as string;
                        if (string.IsNullOrEmpty(name)) continue;
                        // Owner "dbo" with table "Person" gives "Person"; owner "hr" with table
                        // "Person" gives "hr].[Person", which becomes [hr].[Person] once a caller
                        // wraps it in outer brackets.
                        if (string.IsNullOrEmpty(owner) || "dbo".Equals(owner, StringComparison.OrdinalIgnoreCase)) result.Add(name);
                        else result.Add(owner + "]" + ".[" + name);
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", e);
            }
        }

        public static IList<string> ExistingColumns(string tableName, DatabaseSettings settings)
        {
            try
            {
                var result = new List<string>();
                if (string.IsNullOrEmpty(tableName)) return result;
                string sql;

                var connectionString = settings.ConnectionString();
                if (settings.IsSqlite)
                {
                    // The table name is placed inside a quoted string literal, so its single
                    // quotes are doubled; for example, the name a'b becomes 'a''b'.
                    sql = "select name from pragma_table_info('" + tableName.Replace("'", "''") + "')";
                    return FetchAllRows(connectionString, sql).Select(rows => (rows["name"] as string) ?? "").Where(x => !string.IsNullOrEmpty(x)).ToList();
                }

                // A name without a dot is treated as belonging to the configured owner; a closing
                // bracket in it is doubled so that it stays inside the brackets.
                if (!tableName.Contains("."))
                {
                    sql = "exec sp_columns [" + tableName.Replace("]", "]]") + "], '" + DatabaseSettings.Owner + "'";
                    return FetchAllRows(connectionString, sql).Select(rows => (rows["COLUMN_NAME"] as string) ?? "").Where(x => !string.IsNullOrEmpty(x)).ToList();
                }

                // A name containing a dot must use the "owner].[name" form produced by
                // ExistingTables; for example, "hr].[Person" splits into owner "hr" and table
                // "Person".
                var split = tableName.Split(new[] { "].[" }, StringSplitOptions.None);
                var owner = split[0];
                tableName = split[1];
                sql = "exec sp_columns [" + tableName.Replace("]", "]]") + "], '" + owner.Replace("'", "''") + "'";
                return FetchAllRows(connectionString, sql).Select(rows => (rows["COLUMN_NAME"] as string) ?? "").Where(x => !string.IsNullOrEmpty(x)).ToList();
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", e);
            }
        }

        /// <summary>
        /// Opens and closes a connection only to prove that the server can be reached with these
        /// credentials; on failure it logs the error and rethrows the original exception with its
        /// stack trace.
        /// </summary>
        public static void AssureConnection(string connectionString)
        {
            try
            {
                using (var connection = SqlFactory.CreateConnection(connectionString))
                {
                    connection.Open();
                    connection.Close();
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "cannot assure connection to database");
                throw;
            }
        }

        /// <summary>
        /// Turns AssureConnection into a true/false result; a failure is still logged as an error
        /// by AssureConnection before false is returned.
        /// </summary>
        public static bool CheckConnection(string connectionString)
        {
            try
            {
                AssureConnection(connectionString);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs a parameterized text command under the write lock. Parameters are attached before
        /// the connection opens, and a null or empty array adds none. Failures are wrapped, and
        /// timing is recorded under the given context, by the IDbCommand helper.
        /// </summary>
        public static void ExecuteTextCommandNonQuery(string connectionString, string commandText, DbParameter[] parameters, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            lock (database)
            {
                using (var connection = SqlFactory.CreateConnection(connectionString))
                using (var createCommand = SqlFactory.CreateCommand(commandText, connection))
                {
                    createCommand.CommandType = CommandType.Text;
                    if (parameters != null && parameters.Any()) createCommand.Parameters.AddRange(parameters);
                    connection.Open();
                    try
                    {
                        if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + commandText);
                        createCommand.executeNonQuery(context);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Parameterized scalar query without the write lock; the first column of the first row is
        /// converted to Int32 by executeScalar.
        /// </summary>
        public static int? ExecuteTextCommandScalar(string connectionString, string commandText, DbParameter[] parameters, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            using (var connection = SqlFactory.CreateConnection(connectionString))
            using (var createCommand = SqlFactory.CreateCommand(commandText, connection))
            {
                createCommand.CommandType = CommandType.Text;
                if (parameters != null && parameters.Any()) createCommand.Parameters.AddRange(parameters);
                connection.Open();
                try
                {
                    if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + commandText);
                    var result = createCommand.executeScalar(context);
                    return result;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Uses the user database with no logging context; a missing UserDatabase ends in the
        /// "connection string is empty" exception.
        /// </summary>
        public static void ExecuteNonQuery(string sql)
        {
            ExecuteNonQuery(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
        }

        /// <summary>
        /// Runs raw SQL under the write lock on a fresh connection; the connection helper creates
        /// and disposes the command.
        /// </summary>
        public static void ExecuteNonQuery(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            lock (database)
            {
                using (var connection = SqlFactory.CreateConnection(connectionString))
                {
                    connection.Open();
                    try
                    {
                        if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                        connection.executeNonQuery(sql, context);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Alias for ExecuteScalarInt with the user database and an empty context.
        /// </summary>
        public static int? ExecuteScalar(string sql)
        {
            return ExecuteScalar(DatabaseSettings.UserDatabase?.ConnectionString(), sql, "");
        }

        /// <summary>
        /// Same as ExecuteScalarInt; kept as a second name for the same call.
        /// </summary>
        public static int? ExecuteScalar(string connectionString, string sql, string context)
        {
            return ExecuteScalarInt(connectionString, sql, context);
        }

        public static int? ExecuteScalarInt(string sql)
        {
            return ExecuteScalarInt(DatabaseSettings.UserDatabase?.ConnectionString(), sql, "");
        }

        /// <summary>
        /// Reads a single integer without the write lock; DBNull becomes null through
        /// executeScalar.
        /// </summary>
        public static int? ExecuteScalarInt(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            using (var connection = SqlFactory.CreateConnection(connectionString))
            {
                connection.Open();
                try
                {
                    if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                    var result = connection.executeScalar(sql, context);
                    return result;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        public static decimal? ExecuteScalarDecimal(string sql)
        {
            return ExecuteScalarDecimal(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
        }

        /// <summary>
        /// Same flow as ExecuteScalarInt, with the scalar converted to decimal.
        /// </summary>
        public static decimal? ExecuteScalarDecimal(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            using (var connection = SqlFactory.CreateConnection(connectionString))
            {
                connection.Open();
                try
                {
                    if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                    var result = connection.executeScalarDecimal(sql, context);
                    return result;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        public static DateTime? ExecuteScalarDateTime(string sql)
        {
            return ExecuteScalarDateTime(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
        }

        /// <summary>
        /// Same flow as ExecuteScalarInt, with the scalar converted to DateTime.
        /// </summary>
        public static DateTime? ExecuteScalarDateTime(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            using (var connection = SqlFactory.CreateConnection(connectionString))
            {
                connection.Open();
                try
                {
                    if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                    var result = connection.executeScalarDateTime(sql, context);
                    return result;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        public static string ExecuteScalarString(string sql)
        {
            return ExecuteScalarString(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
        }

        /// <summary>
        /// Same flow as ExecuteScalarInt, with the scalar converted to string.
        /// </summary>
        public static string ExecuteScalarString(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            using (var connection = SqlFactory.CreateConnection(connectionString))
            {
                connection.Open();
                try
                {
                    if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                    var result = connection.executeScalarString(sql, context);
                    return result;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs the insert and then asks for the new row id with SQLite's last_insert_rowid(). That
        /// function reports the last insert made on its own connection, so both statements must use
        /// this one connection. The result of the insert statement itself is discarded, and the
        /// whole sequence runs under the write lock.
        /// </summary>
        public static int? InsertRow(string connectionString, string sql, string context)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                // ReSharper disable ExceptionNotDocumented
                throw new Exception("connection string is empty");
                // ReSharper restore ExceptionNotDocumented
            }

            lock (database)
            {
                using (var connection = SqlFactory.CreateConnection(connectionString))
                {
                    connection.Open();
                    try
                    {
                        if (Bootstrapper.LogSql) Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + " on " + connection.Database + ": " + sql);
                        connection.executeScalar(sql, context);

                        return connection.executeScalar("select last_insert_rowid()", context);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The connection-level helpers do nothing, or return null, for a null connection;
        /// otherwise they create a command, hand it to the command-level helper, and dispose it
        /// afterwards.
        /// </summary>
        private static void executeNonQuery(this IDbConnection connection, string sql, string context)
        {
            if (connection == null) return;
            using (var createCommand = SqlFactory.CreateCommand(sql, connection)) createCommand.executeNonQuery(context);
        }

        private static int? executeScalar(this IDbConnection connection, string sql, string context)
        {
            if (connection == null) return null;
            using (var createCommand = SqlFactory.CreateCommand(sql, connection)) return createCommand.executeScalar(context);
        }

        private static decimal? executeScalarDecimal(this IDbConnection connection, string sql, string context)
        {
            if (connection == null) return null;
            using (var createCommand = SqlFactory.CreateCommand(sql, connection)) return createCommand.executeScalarDecimal(context);
        }

        private static DateTime? executeScalarDateTime(this IDbConnection connection, string sql, string context)
        {
            if (connection == null) return null;
            using (var createCommand = SqlFactory.CreateCommand(sql, connection)) return createCommand.executeScalarDateTime(context);
        }

        private static string executeScalarString(this IDbConnection connection, string sql, string context)
        {
            if (connection == null) return null;
            using (var createCommand = SqlFactory.CreateCommand(sql, connection)) return createCommand.executeScalarString(context);
        }

        /// <summary>
        /// The command-level helpers share one pattern: start timing, run the command, wrap any
        /// failure with the method name, and log the duration under the caller's context in
        /// finally, even when the command is null.
        /// </summary>
        private static void executeNonQuery(this IDbCommand sqlCommand, string context)
        {
            var sw = DateTime.Now;
            try
            {
                if (sqlCommand == null) return;
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sqlCommand?.CommandText, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, context);
            }
        }

        /// <summary>
        /// Reads the first column of the first row and converts it with Convert.ToInt32.
        /// </summary>
        private static int? executeScalar(this IDbCommand sqlCommand, string context)
        {
            var sw = DateTime.Now;
            try
            {
                if (sqlCommand == null) return null;
                var dbValue = sqlCommand.ExecuteScalar();
                // DBNull maps to null, but a query that returns no rows gives a plain null, which
                // Convert.ToInt32 turns into 0; a numeric or string scalar is converted, for
                // example a decimal 42 becomes 42.
                return dbValue != DBNull.Value ? Convert.ToInt32(dbValue) : null;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sqlCommand?.CommandType, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, context);
            }
        }

        private static decimal? executeScalarDecimal(this IDbCommand sqlCommand, string context)
        {
            var sw = DateTime.Now;
            try
            {
                if (sqlCommand == null) return null;

                var dbValue = sqlCommand.ExecuteScalar();
                // As with the int helper, DBNull gives null, while an empty result passes a plain
                // null to Convert.ToDecimal and yields 0.
                return dbValue != DBNull.Value ? Convert.ToDecimal(dbValue) : null;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sqlCommand?.CommandType, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, context);
            }
        }

        private static DateTime? executeScalarDateTime(this IDbCommand sqlCommand, string context)
        {
            var sw = DateTime.Now;
            try
            {
                if (sqlCommand == null) return null;

                var dbValue = sqlCommand.ExecuteScalar();
                // DBNull gives null, while an empty result passes a plain null to
                // Convert.ToDateTime and yields DateTime.MinValue.
                return dbValue != DBNull.Value ? Convert.ToDateTime(dbValue) : null;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sqlCommand?.CommandType, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, context);
            }
        }

        private static string executeScalarString(this IDbCommand sqlCommand, string context)
        {
            var sw = DateTime.Now;
            try
            {
                if (sqlCommand == null) return null;
                var dbValue = sqlCommand.ExecuteScalar();
                // DBNull gives null, while an empty result passes a plain null to Convert.ToString
                // and yields an empty string.
                return dbValue != DBNull.Value ? Convert.ToString(dbValue) : null;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": " + sqlCommand?.CommandType, e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, context);
            }
        }

        /// <summary>
        /// Converts one column of the current row by its provider type name. The name is lowercased
        /// and its size suffix removed, so "NVARCHAR(50)" is handled as "nvarchar". A database null
        /// returns null before any type lookup. Each read is timed, and an unknown type name throws
        /// with that name in the message.
        /// </summary>
        private static object readValue(this IDataRecord reader, int i)
        {
            if (reader.IsDBNull(i)) return null;
            var dataTypeName = reader.GetDataTypeName(i).ToLower();
            dataTypeName = removeQuantifier(dataTypeName);
            var sw = DateTime.Now;
            try
            {
                switch (dataTypeName)
                {
                    // ReSharper disable AssignNullToNotNullAttribute
                    case "bit": return reader.GetBoolean(i);
                        // ReSharper restore AssignNullToNotNullAttribute
                    case "tinyint": return (int)reader.GetByte(i);
                    case "uniqueidentifier": return reader.GetGuid(i);
                    case "datetime": return reader.GetDateTime(i);
                    case "date": return reader.GetDateTime(i);
                    // SQL Server time columns come back as TimeSpan and SQLite time columns as a
                    // 64-bit integer; any other reader gives null.
                    case "time": return reader is SqlDataReader r ? r.GetTimeSpan(i) : reader is System.Data.SQLite.SQLiteDataReader sqlReader ? sqlReader.GetInt64(i) : null;
                    case "smallint": return (int)reader.GetInt16(i);
                    // "integer" is the type name SQLite reports for its integer columns, so it is
                    // read the same way as SQL Server's int.
                    case "integer":
                    case "int": return reader.GetInt32(i);
                    case "bigint": return (int)reader.GetInt64(i);
                    case "decimal": return reader.GetDecimal(i);
                    // A numeric column is read as the provider's value and then converted to a
                    // decimal.
                    case "numeric": return Convert.ToDecimal(reader.GetValue(i), CultureInfo.InvariantCulture);
                    case "nvarchar":
                    case "varchar":
                    case "ntext":
                    case "text": return reader.GetString(i);
                    // Binary columns are first tried as spatial data: for a SqlDataReader, the
                    // bytes are parsed as well-known binary geography with spatial reference id
                    // 4326; if parsing throws, or the reader is not a SqlDataReader, the raw
                    // provider value is returned instead.
                    case "varbinary":
                    case "image":
                    case "blob":
                        try
                        {
                            var r2 = reader as SqlDataReader;
                            if (r2 == null) return reader[i];
                            var bytes = r2.GetSqlBytes(i);
                            return SqlGeography.STGeomFromWKB(bytes, 4326);
                        }
                        catch (Exception)
                        {
                            return reader[i];
                        }

                    // removeQuantifier turns an empty type name into null, and a column with no
                    // type name is read as a string.
                    case "":
                    case null: return reader.GetString(i);
                    default: throw new Exception(MethodBase.GetCurrentMethod()?.Name + ": unsupported datatype " + dataTypeName);
                }
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), sw, dataTypeName + ", " + i);
            }
        }

        /// <summary>
        /// Cuts the type name at the first '(' so "decimal(18,2)" becomes "decimal"; a name without
        /// '(' is returned unchanged, and null or empty becomes null.
        /// </summary>
        private static string removeQuantifier(string dataTypeName)
        {
            if (string.IsNullOrEmpty(dataTypeName)) return null;
            var index = dataTypeName.IndexOf('(');
            return index < 0 ? dataTypeName : dataTypeName.Substring(0, index);
        }

        /// <summary>
        /// Counts entries in information_schema.tables with this name in the user database, after
        /// passing the name through ToSqlString. The result is true only for exactly one match, so
        /// a name that exists under two schemas counts 2 and returns false; a null scalar counts as
        /// 0.
        /// </summary>
        public static bool TableExists(string tableName)
        {
            var sql = "select\r\n    count(1)\r\nfrom\r\n    information_schema.tables x\r\nwhere\r\n    x.table_name='" + tableName.ToSqlString() + "'";
            var result = ExecuteScalarInt(sql) ?? 0;
            return result == 1;
        }
    }
