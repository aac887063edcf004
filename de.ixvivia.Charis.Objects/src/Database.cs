/*
 * Builds SQL text fragments from column names and values, and runs statements against a database
 * given by a connection string, using the user database's settings when none are passed. The
 * fragment builders write each value as an inline literal, such as [Qty]=5 or [Name]=N'O''Brien',
 * and turn null into =null for assignments and into is null for conditions. The Charis value-type
 * overloads unwrap their inner value and pass it to the primitive overloads. Each public execute
 * and fetch method opens a new connection through SqlFactory, can log the SQL, runs one command
 * through private helpers that wrap failures and log the duration, and closes the connection.
 * ExecuteTextCommandNonQuery, ExecuteNonQuery and InsertRow also hold one shared static lock for
 * the whole call, and fetched rows come back as dictionaries keyed by column name with values
 * typed by readValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Microsoft.SqlServer.Types;

namespace de.ixvivia.Charis.Objects;

/// <summary>
/// The only field is the lock named database; every other member works only on its arguments, on
/// DatabaseSettings.UserDatabase and on the logging switches.
/// </summary>
public static class Database
{
    #region columnName helpers
    /// <summary>
    /// creates a sql statement like [column]=@column
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns></returns>
    public static string ToSqlAssignmentWithParameter(this string columnName)
    {
        // For the column Price this gives [Price]=@Price. The brackets quote the column, while the
        // placeholder uses the bare name, so the caller must add a parameter named @Price to the
        // command.
        return $"[{columnName}]" + "=@" + columnName;
    }
    #endregion

    #region SQL UPDATE / INSERT assignment from Charis Value types
    #region Value types
    /// <summary>
    /// Each value-type overload passes the wrapped _Value to the primitive overload below, or null
    /// when the wrapper itself is null. A missing wrapper and a wrapper holding null therefore both
    /// write =null.
    /// </summary>
    public static string ToSqlAssignment(this string columnName, BooleanValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }
    public static string ToSqlAssignment(this string columnName, BytesValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }

    /// <summary>
    /// Unlike the plain BytesValue overload, this routes to ToSqlAssignmentConvert, which writes an
    /// unquoted binary literal inside convert instead of a quoted text.
    /// </summary>
    public static string ToSqlAssignmentConvert(this string columnName, BytesValue? value)
    {
        return columnName.ToSqlAssignmentConvert(value?._Value);
    }

    public static string ToSqlAssignment(this string columnName, GuidValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }

    public static string ToSqlAssignment(this string columnName, InstantValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }

    /// <summary>
    /// Routes to the date-only formatter, so only yyyy-MM-dd is written and any time of day held in
    /// _Value is dropped.
    /// </summary>
    public static string ToSqlAssignment(this string columnName, DateValue? value)
    {
        return columnName.ToSqlAssignmentWithDate(value?._Value);
    }

    public static string ToSqlAssignment(this string columnName, TimeValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }

    public static string ToSqlAssignment(this string columnName, IntegerValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }

    public static string ToSqlAssignment(this string columnName, RealValue? value)
    {
        return columnName.ToSqlAssignment(value?._Value);
    }
        
    /// <summary>
    /// String-like values pass settings on so the quoting can choose between N'...' and '...'; a
    /// null settings falls back to DatabaseSettings.UserDatabase in toSqlStringValue.
    /// </summary>
    public static string ToSqlAssignment(this string columnName, KeyboardShortcutValue? value, DatabaseSettings? settings)
    {
        return columnName.ToSqlAssignment(value?._Value, settings);
    }

    /// <summary>
    /// Uses ValueAsString rather than _Value, so the URL is stored as text and quoted like any
    /// other string.
    /// </summary>
    public static string ToSqlAssignment(this string columnName, UrlValue? value, DatabaseSettings? settings)
    {
        return columnName.ToSqlAssignment(value?.ValueAsString, settings);
    }

    public static string ToSqlAssignment(this string columnName, GeographyValue? value)
    {
        // The geography text is placed between single quotes as given, and STGeomFromText parses
        // it with SRID 4326. A null wrapper or a null inner value writes =null instead.
        if(value?._Value != null)
            return $"[{columnName}]=geography::STGeomFromText('{value._Value}', 4326)";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// Only the referenced object's Id is written; which primitive overload formats it depends on
    /// the type of Id.
    /// </summary>
    public static string ToSqlAssignment<T>(this string columnName, ReferenceByIdValue<T>? value) where T: Abstract.Object, new()
    {
        return columnName.ToSqlAssignment(value?.Id);
    }
    #endregion

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, bool? value)
    {
        // true writes [col]=1 and false writes [col]=0, the values a bit column holds.
        if(value.HasValue)
            return value.Value 
                ? "[" + columnName + "]" + "=1" 
                : "[" + columnName + "]" + "=0";
        else
            return "[" + columnName + "]" + "=null";
    }
        
    public static string ToSqlAssignment(this string columnName, Guid? value)
    {
        // The Guid is written in its default ToString form, the hyphenated 36-character text,
        // between single quotes.
        if(value.HasValue)
            return $"[{columnName}]=" + "'" + value + "'";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, DateTime? value)
    {
        // The pattern keeps milliseconds (fff) and puts a T between date and time. No offset or
        // time zone is written, so the DateTime is stored as its clock value whatever its Kind.
        if(value.HasValue)
            return $"[{columnName}]=" + $"'{value:yyyy-MM-ddTHH:mm:ss.fff}'";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignmentWithDate(this string columnName, DateTime? value)
    {
        // Only year, month and day are written, so a value with a time of day gives the same
        // literal as midnight of that day.
        if(value.HasValue)
            return $"[{columnName}]=" + $"'{value:yyyy-MM-dd}'";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, TimeSpan? value)
    {
        // hh is the TimeSpan hours component, 0 to 23, so whole days are not written, and
        // milliseconds are appended separately with three digits. Example: 1 hour, 2 minutes, 3
        // seconds and 45 ms give '01:02:03.045'; 1 day and 2 hours give '02:00:00.000'.
        if(value.HasValue)
            return $"[{columnName}]=" + $"'{value:hh\\:mm\\:ss}.{value.Value.Milliseconds:000}'";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, int value)
    {
        // Widens to int? so the non-nullable form shares the nullable formatter and never reaches
        // its null branch.
        return columnName.ToSqlAssignment((int?)value);
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, int? value)
    {
        // Invariant culture keeps the number free of culture-specific group or sign characters,
        // e.g. -1234 always gives [col]=-1234.
        if(value.HasValue)
            return "[" + columnName + "]" + "=" + value.Value.ToString(CultureInfo.InvariantCulture);
        else
            return "[" + columnName + "]" + "=null";
    }

    public static string ToSqlAssignment(this string columnName, long? value)
    {
        // Same as the int? overload but for 64-bit values, so no narrowing happens before the
        // value is written.
        if(value.HasValue)
            return "[" + columnName + "]" + "=" + value.Value.ToString(CultureInfo.InvariantCulture);
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, decimal? value)
    {
        // Invariant culture always uses a dot as decimal separator, so 1234.50m gives
        // [col]=1234.50 even where the current culture writes a comma; the decimal keeps its
        // trailing zeros.
        if(value.HasValue)
            return "[" + columnName + "]" + "=" + value.Value.ToString(CultureInfo.InvariantCulture);
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, byte[]? value)
    {
        // The bytes are written as a quoted text literal starting with 0x, e.g. {0x0A, 0xFF} gives
        // [col]='0x0aff'. fromHexString reads exactly this text form back, and readValue applies
        // it to blob columns on SQLite.
        if(value != null)
            return $"[{columnName}]=" + $"'0x{toHexString(value)}'";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=convert(varbinary(max), value, 1)
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlAssignmentConvert(this string columnName, byte[]? value)
    {
        // Here the hex digits form an unquoted binary literal handed to convert with style 1, e.g.
        // {0x0A, 0xFF} gives [col]=convert(varbinary(max), 0x0aff, 1).
        if(value != null)
            return $"[{columnName}]=" + $"convert(varbinary(max), 0x{toHexString(value)}, 1)";
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// Appends two lowercase hex digits per byte, so n bytes give 2n characters. An empty array
    /// gives an empty string, so the callers then write a bare 0x.
    /// </summary>
    private static string toHexString(IReadOnlyCollection<byte> bytes)
    {
        StringBuilder hex = new StringBuilder(bytes.Count * 2);
        foreach(byte b in bytes)
        {
            hex.Append($"{b:x2}");
        }

        return hex.ToString();
    }

    /// <summary>
    /// Reverses toHexString: null, empty or blank text gives null, and otherwise each pair of hex
    /// digits becomes one byte.
    /// </summary>
    private static byte[]? fromHexString(string? hexString)
    {
        if(string.IsNullOrWhiteSpace(hexString))
            return null;

        // Only a lowercase 0x prefix is stripped here; the digits after it are parsed as given.
        if(hexString.StartsWith("0x"))
            hexString = hexString.Substring(2);

        // The length is halved with integer division, so with an odd digit count the last digit is
        // ignored, e.g. 0xabc gives the single byte 0xAB. A pair that is not hex makes
        // Convert.ToByte throw FormatException.
        byte[] data = new byte[hexString.Length / 2];
        for(int i = 0; i < data.Length; i++)
            data[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);

        return data;
    }

    /// <summary>
    /// Maps each byte to the char with the same code, 0 to 255, so bytes holding ASCII hex text
    /// become the string that fromHexString expects; null stays null.
    /// </summary>
    private static string? toString(byte[]? bytes)
    {
        if(bytes == null)
            return null;

        StringBuilder str = new StringBuilder(bytes.Length);
        foreach(byte b in bytes)
        {
            str.Append($"{(char)b}");
        }

        return str.ToString();
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, StringValue? value, DatabaseSettings? settings = null)
    {
        // settings is optional here; when it is null the quoting helper uses the user database's
        // settings.
        return columnName.ToSqlAssignment(value?._Value, settings);
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, string? value, DatabaseSettings? settings)
    {
        if(value != null)
            return "[" + columnName + "]" + "=" + value.toSqlStringValue(settings);
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    public static string ToSqlAssignment(this string columnName, KeyboardShortcut? value, DatabaseSettings settings)
    {
        // The shortcut is stored as its ToString text and quoted by the same rules as any other
        // string.
        if(value != null)
            return "[" + columnName + "]" + "=" + value.ToString().toSqlStringValue(settings);
        else
            return "[" + columnName + "]" + "=null";
    }

    /// <summary>
    /// value is only tested for null and is not added to any command. When it is not null the
    /// caller must supply a parameter named @ plus the column name; when it is null the result is
    /// is null and has no placeholder.
    /// </summary>
    public static string ToSqlEqualConditionWithParameter(this string columnName, object? value)
    {
        if(value != null)
            return "[" + columnName + "]" + "=@" + columnName;
        else
            return "[" + columnName + "]" + " is null";
    }
        
    /// <summary>
    /// The parameter is not nullable, so there is no is null branch; e.g. Id with 7 gives [Id]=7.
    /// </summary>
    public static string ToSqlEqualCondition(this string columnName, int value)
    {
        return $"[{columnName}]" + "=" + value;
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlEqualCondition(this string columnName, bool? value)
    {
        // Only true gives =1. false and null both give ([col] is null or [col]=0), so a missing
        // bit value is matched as false when filtering.
        return value is true
            ? "[" + columnName + "]" + "=1"
            : $"([{columnName}] is null or [" + columnName + "]" + "=0)";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlEqualCondition(this string columnName, Guid? value)
    {
        // Like the Guid assignment, but null becomes is null, because comparing with =null is not
        // true for null columns under standard SQL null rules.
        if(value.HasValue)
            return $"[{columnName}]=" + "'" + value + "'";
        else
            return "[" + columnName + "]" + " is null";
    }
        
    public static string ToSqlEqualCondition(this string columnName, InstantValue? value)
    {
        // A DateValue instance is routed to the date-only comparison. Any other InstantValue, and
        // null, goes to the overload that matches the type of _Value.
        switch(value)
        {
            case DateValue dateValue:
                return columnName.ToSqlEqualCondition(dateValue);

            default:
                return columnName.ToSqlEqualCondition(value?._Value);
        }
    }

    public static string ToSqlEqualCondition(this string columnName, DateValue? value)
    {
        // Both sides are formatted as yyyyMMdd text through SQL Server's format function, so the
        // column's time of day is ignored and any time on the same calendar day matches.
        if(value?._Value != null)
            return $"format([{columnName}], 'yyyyMMdd')" + $"='{value._Value:yyyyMMdd}'";
        else
            return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlEqualCondition(this string columnName, DateTime? value)
    {
        // Both sides are rendered as 17-digit yyyyMMddHHmmssfff text, so a row matches when it
        // equals the value down to the millisecond.
        if(value.HasValue)
            return $"format([{columnName}], 'yyyyMMddHHmmssfff')" + $"='{value.Value:yyyyMMddHHmmssfff}'";
        else
            return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column]=value
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToSqlEqualCondition(this string columnName, int? value)
    {
        // null gives is null instead of =null, for the same reason as in the Guid condition.
        if(value.HasValue)
            return "[" + columnName + "]" + "=" + value.Value.ToString(CultureInfo.InvariantCulture);
        else
            return "[" + columnName + "]" + " is null";
    }

    public static string ToSqlEqualCondition(this string columnName, decimal? value)
    {
        // Invariant culture keeps the dot separator, as in the decimal assignment.
        if(value.HasValue)
            return "[" + columnName + "]" + "=" + value.Value.ToString(CultureInfo.InvariantCulture);
        else
            return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column] like 'value'
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"> </param>
    /// <returns></returns>
    public static string ToSqlLikeCondition(this string columnName, string? value, DatabaseSettings? settings = null)
    {
        // The value is used as the whole pattern, so any % or _ the caller puts in acts as a
        // wildcard; only null takes the is null branch.
        if(value != null)
        {
            return "[" + columnName + "]" + " like " + value.toSqlStringValue(settings ?? DatabaseSettings.UserDatabase);
        }

        return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column]='value'
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"> </param>
    /// <returns></returns>
    public static string ToSqlEqualCondition(this string columnName, string? value, DatabaseSettings? settings = null)
    {
        // Unlike the like conditions, an empty string takes the is null branch here, which matches
        // how assignments store an empty string as null.
        if(!string.IsNullOrEmpty(value))
        {
            return "[" + columnName + "]" + "=" + value.toSqlStringValue(settings ?? DatabaseSettings.UserDatabase);
        }

        return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column] like '%value%'
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"> </param>
    /// <returns></returns>
    public static string ToSqlIncludesCondition(this string columnName, string? value, DatabaseSettings? settings = null)
    {
        // toSqlIncludesStringValue wraps the text in % on both sides, e.g. abc gives [col] like
        // N'%abc%' for SQL Server and [col] like '%abc%' for SQLite.
        if(value != null)
        {
            return "[" + columnName + "]" + " like " + value.toSqlIncludesStringValue(settings ?? DatabaseSettings.UserDatabase);
        }

        return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column] like 'value%'
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"> </param>
    /// <returns></returns>
    public static string ToSqlStartsWithCondition(this string columnName, string? value, DatabaseSettings? settings = null)
    {
        if(value != null)
        {
            // toSqlStartsWithStringValue adds % after the text, e.g. abc gives [col] like N'abc%'.
            return "[" + columnName + "]" + " like " + value.toSqlStartsWithStringValue(settings ?? DatabaseSettings.UserDatabase);
        }

        return "[" + columnName + "]" + " is null";
    }

    /// <summary>
    /// creates a sql statement like [column] like '%value'
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    /// <param name="settings"> </param>
    /// <returns></returns>
    public static string ToSqlEndsWithCondition(this string columnName, string? value, DatabaseSettings? settings = null)
    {
        if(value != null)
        {
            // toSqlEndsWithStringValue adds % before the text, e.g. abc gives [col] like N'%abc'.
            return "[" + columnName + "]" + " like " + value.toSqlEndsWithStringValue(settings ?? DatabaseSettings.UserDatabase);
        }

        return "[" + columnName + "]" + " is null";
    }
        
    /// <summary>
    /// returns a quoted string to fit execution as a part of a SQL statement
    /// </summary>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    private static string toSqlStringValue(this string value, DatabaseSettings? settings)
    {
        // The settings only decide the literal prefix; when none are given the user database's
        // settings apply.
        settings ??= DatabaseSettings.UserDatabase;
            
        // An empty string becomes SQL null, so "" is never written or matched as text. An
        // assignment stores null, and an equality with "" gives is null, like a null argument.
        if(string.IsNullOrEmpty(value))
            return "null";

        // Each single quote is doubled so it stays inside the literal, e.g. O'Brien becomes
        // O''Brien.
        string? cleanValue = value.Replace("'", "''");

        // SQLite gets a plain quoted literal; otherwise the N prefix marks a Unicode literal for
        // SQL Server, e.g. N'O''Brien'. If UserDatabase is null as well, the test is false and the
        // N form is used.
        if(settings?.IsSqlite == true)
            return $"'{cleanValue}'";
        else
            return $"N'{cleanValue}'";
    }

    /// <summary>
    /// returns a quoted string to fit execution as a part of a SQL statement
    /// </summary>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    private static string toSqlEndsWithStringValue(this string? value, DatabaseSettings? settings)
    {
        // Same quoting and empty-string rule as toSqlStringValue, with % placed before the text.
        settings ??= DatabaseSettings.UserDatabase;
            
        if(string.IsNullOrEmpty(value))
            return "null";

        string? cleanValue = value.Replace("'", "''");

        if(settings?.IsSqlite == true)
            return $"'%{cleanValue}'";
        else
            return $"N'%{cleanValue}'";
    }

    /// <summary>
    /// returns a quoted string to fit execution as a part of a SQL statement
    /// </summary>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    private static string toSqlStartsWithStringValue(this string? value, DatabaseSettings? settings)
    {
        // Same quoting and empty-string rule as toSqlStringValue, with % placed after the text.
        settings ??= DatabaseSettings.UserDatabase;
            
        if(string.IsNullOrEmpty(value))
            return "null";

        string? cleanValue = value.Replace("'", "''");

        if(settings?.IsSqlite == true)
            return $"'{cleanValue}%'";
        else
            return $"N'{cleanValue}%'";
    }

    /// <summary>
    /// returns a quoted string to fit execution as a part of a SQL statement
    /// </summary>
    /// <param name="value"></param>
    /// <param name="settings"></param>
    /// <returns></returns>
    private static string toSqlIncludesStringValue(this string? value, DatabaseSettings? settings)
    {
        // Same quoting and empty-string rule as toSqlStringValue, with % on both sides of the
        // text.
        settings ??= DatabaseSettings.UserDatabase;
            
        if(string.IsNullOrEmpty(value))
            return "null";

        string? cleanValue = value.Replace("'", "''");

        if(settings?.IsSqlite == true)
            return $"'%{cleanValue}%'";
        else
            return $"N'%{cleanValue}%'";
    }
    #endregion

    /// <summary>
    /// Uses the user database; when UserDatabase is null the connection string is null and the
    /// overload below throws.
    /// </summary>
    public static IList<IDictionary<string, object?>> FetchAllRows(string sql)
    {
        return FetchAllRows(DatabaseSettings.UserDatabase?.ConnectionString(), sql);
    }

    /// <summary>
    /// Reads every row into memory before returning, each row as a dictionary from column name to
    /// the value chosen by readValue, with DBNull turned into null.
    /// </summary>
    public static IList<IDictionary<string, object?>> FetchAllRows(string? connectionString, string sql, DbParameter[]? parameters = null)
    {
        // This check sits before the try, so its exception reaches the caller unwrapped and no
        // duration is logged for it.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        // Start time for LogDuration in the outer finally, which logs whether the query succeeds
        // or fails.
        DateTime start = DateTime.Now;
        try
        {
            List<IDictionary<string, object?>> result = [];

            using IDbConnection c = SqlFactory.CreateConnection(connectionString);
            c.Open();

            // The inner finally closes the connection even when reading fails, and the using
            // declaration then disposes it.
            try
            {
                if(Bootstrapper.LogSql)
                    Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

                using DbCommand? cmd = SqlFactory.CreateCommand(sql, c);
                // Parameters are attached only when some are given; a null or empty array runs the
                // SQL text as it is.
                if(parameters?.Length > 0)
                    cmd.Parameters.AddRange(parameters);
                using DbDataReader? reader = cmd?.ExecuteReader();

                while(reader != null && reader.Read())
                {
                    // create a dictionary entry indexed by column name for each record
                    var row = new Dictionary<string, object?>();
                    // Dictionary.Add throws ArgumentException when two result columns share a
                    // name, e.g. select a, a; the outer catch then wraps it.
                    for(int i = 0; i < reader.FieldCount; i++)
                        row.Add(reader.GetName(i), reader.readValue(i));

                    result.Add(row);
                }

                return result;
            }
            finally
            {
                c.Close();
            }
        }
        catch(Exception        exception)
        {
            // Every failure, including connection and conversion errors, is rethrown as a new
            // Exception whose message is the method name and the SQL, with the original as inner
            // exception.
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sql}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, sql);
        }
    }
        
    /// <summary>
    /// retrieves the first row of data of a select statement
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <returns></returns>
    public static IDictionary<string, object?>? Fetch1Row(string? connectionString, string sql)
    {
        // Same checks, logging and wrapping as FetchAllRows, but it takes no parameters and reads
        // only the first row; any later rows are left unread when the reader is disposed.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");
            
        DateTime start = DateTime.Now;
        try
        {
            using IDbConnection c = SqlFactory.CreateConnection(connectionString);
            c.Open();

            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            using DbCommand? cmd = SqlFactory.CreateCommand(sql, c);
            using DbDataReader? reader = cmd?.ExecuteReader();
            // No result set or no rows gives null rather than an empty dictionary.
            if(reader == null || !reader.Read())
                return null;

            // create a dictionary entry indexed by column name for each record
            Dictionary<string, object?> result = new Dictionary<string, object?>();
            for(int i = 0; i < reader.FieldCount; i++)
                result.Add(reader.GetName(i), reader.readValue(i));

            return result;
        }
        catch(Exception        exception)
        {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sql}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, sql);
        }
    }

    /// <summary>
    /// returns a collection of existing table names
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    public static IList<string> ExistingTables(DatabaseSettings settings)
    {
        try
        {
            // On SQLite, sqlite_master lists the tables; names starting with sqlite_ belong to the
            // engine and are skipped, as are rows with an empty name.
            if(settings.IsSqlite)
            {
                List<string> result = [];
                var list = FetchAllRows(settings.ConnectionString(), "select name [Name]" +
                                                                     "from sqlite_master " +
                                                                     "where type ='table' and name not like 'sqlite_%'").Select(row => (row["Name"] as string) ?? "").Where(x => !string.IsNullOrEmpty(x)).ToList();
                // An empty query result returns the same empty list that would otherwise be filled
                // below.
                if(!list.Any())
                    return result;

                result.AddRange(list);
                return result;
            }
            else
            {
                List<string> result = [];

                // sp_tables lists the objects of the current database with their owner; rows owned
                // by sys or INFORMATION_SCHEMA, and rows with no owner or no name, are skipped.
                var dbTables = FetchAllRows(settings.ConnectionString(), "exec sp_tables");
                if(dbTables.Any())
                    foreach(IDictionary<string, object?>? row in dbTables)
                    {
                        var owner = row["TABLE_OWNER"] as string;
                        if(string.IsNullOrEmpty(owner) || "sys".Equals(owner, StringComparison.OrdinalIgnoreCase) || "INFORMATION_SCHEMA".Equals(owner, StringComparison.OrdinalIgnoreCase))
                            continue;

                        var dbTableName = row["TABLE_NAME"] as string;
                        if(string.IsNullOrEmpty(dbTableName))
                            continue;

                        // Names owned by dbo are returned bare; any other owner gives
                        // owner].[name, e.g. sales].[Orders, so wrapping the result in brackets
                        // yields [sales].[Orders]. ExistingColumns splits on the same ].[ marker.
                        if(string.IsNullOrEmpty(owner) || "dbo".Equals(owner, StringComparison.OrdinalIgnoreCase))
                            result.Add(dbTableName);
                        else
                            result.Add(owner + "].[" + dbTableName);
                    }

                // Synonym names are appended without their schema after all tables, so a synonym
                // that shares a table's name appears twice in the list.
                var synonyms = FetchAllRows(settings.ConnectionString(), "select x.[name] [Name] from sys.synonyms x");
                if(synonyms.Any())
                    foreach(IDictionary<string, object?>? row in synonyms)
                    {
                        string? name = row["Name"] as string;
                        if(string.IsNullOrWhiteSpace(name))
                            continue;

                        result.Add(name);
                    }

                return result;
            }
        }
        catch(Exception        exception)
        {
            // Any failure, including one from FetchAllRows, is wrapped with only the method name
            // as message.
            throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", exception);
        }
    }
        
    public static IList<string> ExistingColumns(string tableName, DatabaseSettings settings)
    {
        try
        {
            // A null or empty table name returns this empty list without touching the database.
            List<string> result = new List<string>();

            if(string.IsNullOrEmpty(tableName))
                return result;

            string? connectionString = settings.ConnectionString();
            string? sql;
            if(settings.IsSqlite)
            {
                sql = "select name from pragma_table_info('" + tableName.Replace("'", "''") + "')";
                return FetchAllRows(connectionString, sql)
                    .Select(rows => (rows["name"] as string) ?? "")
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToList();
            }
            else
            {
                // A name without a dot is looked up under DatabaseSettings.Owner; sp_columns takes
                // the table name and the owner as its first two arguments.
                if(tableName.IndexOf(".", StringComparison.Ordinal) < 0)
                {
                    // Closing brackets in the name are doubled to stay inside the brackets, e.g.
                    // a]b becomes [a]]b].
                    sql = $"exec sp_columns [{tableName.Replace("]", "]]")}], '{DatabaseSettings.Owner}'";
                    return FetchAllRows(connectionString, sql)
                        .Select(rows => (rows["COLUMN_NAME"] as string) ?? "")
                        .Where(x => !string.IsNullOrEmpty(x))
                        .ToList();
                }
                else
                {
                    // A dotted name must be in the owner].[table form that ExistingTables returns,
                    // e.g. sales].[Orders gives owner sales and table Orders. Without the ].[
                    // marker Split returns one element, splitted[1] throws, and the catch wraps
                    // that; parts after a second marker are ignored.
                    string[] splitted = tableName.Split(["].["], StringSplitOptions.None);
                    string owner = splitted[0];
                    tableName = splitted[1];
                    sql = $"exec sp_columns [{tableName.Replace("]", "]]")}], '{owner.Replace("'", "''")}'";

                    return FetchAllRows(connectionString, sql)
                        .Select(rows => (rows["COLUMN_NAME"] as string) ?? "")
                        .Where(x => !string.IsNullOrEmpty(x))
                        .ToList();
                }
            }
        }
        catch(Exception        exception)
        {
            throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", exception);
        }
    }

    /// <summary>
    /// Opens and closes a new connection only to prove the connection string works; any failure,
    /// including an empty string, is logged and rethrown unchanged.
    /// </summary>
    public static void AssureConnection(string? connectionString)
    {
        try
        {
            if(string.IsNullOrEmpty(connectionString))
                throw new Exception("connection string is empty");
                
            using IDbConnection connection = SqlFactory.CreateConnection(connectionString);
            connection.Open();
            connection.Close();
        }
        catch(Exception exception)
        {
            Log.Error(exception, $"cannot assure connection to database");
            throw;
        }
    }

    /// <summary>
    /// Boolean form of AssureConnection; a failure is still logged there before it becomes false
    /// here.
    /// </summary>
    public static bool CheckConnection(string? connectionString)
    {
        try
        {
            AssureConnection(connectionString);
            return true;
        }
        catch(Exception )
        {
            return false;
        }
    }

    /// <summary>
    /// Shared by ExecuteTextCommandNonQuery, ExecuteNonQuery and InsertRow. Each takes it before
    /// creating its connection and releases it after the connection is disposed, so these calls run
    /// one at a time in this process; the fetch and scalar methods do not take it.
    /// </summary>
    private static readonly Lock database = new();

    /// <summary>
    /// creates a connection to the database, executes the given command through the given stored procedure, and closes the connection again
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="commandText">Can be a SQL text of the form 'update ...' or the name of the stored procedure.</param>
    /// <param name="parameters"></param>
    public static void ExecuteTextCommandNonQuery(string? connectionString, string commandText, DbParameter[]? parameters, string context)
    {
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");
    
        using var lck = database.EnterScope();
        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        using var command = SqlFactory.CreateCommand(commandText, c);

        // The factory result is declared nullable, so a missing command stops here before any
        // parameter is added.
        if(command == null)
            throw new Exception("Failed to create SQL command");
            
        command.CommandType = CommandType.Text;
            
        // Parameters are attached before the connection is opened; an empty array leaves the
        // command without parameters.
        if(parameters?.Length > 0)
            // copy parameters
            command.Parameters.AddRange(parameters);
            
        // Opened only after the command is fully built; the finally closes the connection even
        // when executeNonQuery throws, and the wrapped exception still reaches the caller.
        c.Open();
        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {commandText}");

            // execute
            command.executeNonQuery(context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// creates a connection to the database, executes the given command through the given stored procedure, and closes the connection again; returns the first column of the result
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="commandText">Can be a SQL text of the form 'update ...' or the name of the stored procedure.</param>
    /// <param name="parameters"></param>
    public static int? ExecuteTextCommandScalar(string? connectionString, string commandText, DbParameter[]? parameters, string context)
    {
        // Same steps as ExecuteTextCommandNonQuery but without the shared lock, returning the
        // first column of the first row as converted by executeScalar.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");
        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        using var command = SqlFactory.CreateCommand(commandText, c);

        if(command == null)
            throw new Exception("Failed to create SQL command");
            
        command.CommandType = CommandType.Text;

        if(parameters?.Length > 0)
            command.Parameters.AddRange(parameters);

        c.Open();
        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {commandText}");

            return command.executeScalar(context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static void ExecuteNonQuery(string sql)
    {
        // Runs on the user database with a null context; a null UserDatabase makes the overload
        // below throw.
        ExecuteNonQuery(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
    }
        
    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static void ExecuteNonQuery(string? connectionString, string sql, string? context)
    {
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        // Holds the shared lock across open, execute and close.
        using var lck = database.EnterScope();
        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            c.executeNonQuery(sql, context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static int? ExecuteScalar(string sql)
    {
        // Forwards to ExecuteScalarInt with an empty context, so the first column is converted to
        // int.
        return ExecuteScalar(DatabaseSettings.UserDatabase?.ConnectionString(), sql, "");
    }
        
    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static int? ExecuteScalar(string? connectionString, string sql, string context)
    {
        // ExecuteScalar and ExecuteScalarInt give the same result; this overload only forwards.
        return ExecuteScalarInt(connectionString, sql, context);
    }
        
    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static int? ExecuteScalarInt(string sql)
    {
        return ExecuteScalarInt(DatabaseSettings.UserDatabase?.ConnectionString(), sql, "");
    }

    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static int? ExecuteScalarInt(string? connectionString, string sql, string context)
    {
        // Not under the shared lock, so it can run while one of the locked write methods is busy.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            return c.executeScalar(sql, context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static decimal? ExecuteScalarDecimal(string sql)
    {
        // Runs on the user database; the result is the first column converted to decimal.
        return ExecuteScalarDecimal(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
    }

    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static decimal? ExecuteScalarDecimal(string? connectionString, string sql, string? context)
    {
        // Same steps as ExecuteScalarInt, with the value converted by executeScalarDecimal.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            return c.executeScalarDecimal(sql, context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static DateTime? ExecuteScalarDateTime(string? sql)
    {
        // Runs on the user database; the result is the first column converted to DateTime.
        return ExecuteScalarDateTime(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
    }
        
    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static DateTime? ExecuteScalarDateTime(string? connectionString, string? sql, string? context)
    {
        // Same steps as ExecuteScalarInt, with the value converted by executeScalarDateTime.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            return c.executeScalarDateTime(sql, context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// executes the given SQL code on the user database
    /// </summary>
    /// <param name="sql"></param>
    public static string? ExecuteScalarString(string? sql)
    {
        // Runs on the user database; the result is the first column converted to string.
        return ExecuteScalarString(DatabaseSettings.UserDatabase?.ConnectionString(), sql, null);
    }
        
    /// <summary>
    /// executes the given SQL code on the given database
    /// </summary>
    /// <param name="connectionString"></param>
    /// <param name="sql"></param>
    /// <param name="context"></param>
    public static string? ExecuteScalarString(string? connectionString, string? sql, string? context)
    {
        // Same steps as ExecuteScalarInt, with the value converted by executeScalarString.
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            return c.executeScalarString(sql, context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// Runs the insert and then select last_insert_rowid() on the same open connection, because
    /// SQLite reports the last inserted rowid per connection and a new connection would not see it.
    /// The insert's own scalar result is discarded.
    /// </summary>
    public static int? InsertRow(string? connectionString, string sql, string? context)
    {
        if(string.IsNullOrWhiteSpace(connectionString))
            throw new Exception("connection string is empty");

        // The shared lock is held across both statements and the connection's lifetime.
        using var lck = database.EnterScope();
        using IDbConnection c = SqlFactory.CreateConnection(connectionString);
        c.Open();

        try
        {
            if(Bootstrapper.LogSql)
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()} on {c.Database}: {sql}");

            c.executeScalar(sql, context);
            // The rowid goes through Convert.ToInt32 in executeScalar, which throws
            // OverflowException for a rowid above int.MaxValue.
            return c.executeScalar("select last_insert_rowid()", context);
        }
        finally
        {
            c.Close();
        }
    }

    /// <summary>
    /// Each connection helper creates one command for the SQL on the already open connection, runs
    /// it through the matching command helper and disposes the command; a null connection does
    /// nothing and returns null.
    /// </summary>
    private static void executeNonQuery(this IDbConnection? connection, string sql, string? context)
    {
        if(connection == null)
            return;
            
        using DbCommand? command = SqlFactory.CreateCommand(sql, connection);
        // A null command from the factory is passed on; the command helper then skips execution.
        command.executeNonQuery(context);
    }

    private static int? executeScalar(this IDbConnection? connection, string sql, string? context)
    {
        if(connection == null)
            return null;
            
        using DbCommand? command = SqlFactory.CreateCommand(sql, connection);
        return command.executeScalar(context);
    }

    private static decimal? executeScalarDecimal(this IDbConnection? connection, string sql, string? context)
    {
        if(connection == null)
            return null;
            
        using DbCommand? command = SqlFactory.CreateCommand(sql, connection);
        return command.executeScalarDecimal(context);
    }

    private static DateTime? executeScalarDateTime(this IDbConnection? connection, string? sql, string? context)
    {
        if(connection == null)
            return null;
            
        using DbCommand? command = SqlFactory.CreateCommand(sql, connection);
        return command.executeScalarDateTime(context);
    }

    private static string? executeScalarString(this IDbConnection? connection, string? sql, string? context)
    {
        if(connection == null)
            return null;
            
        using DbCommand? command = SqlFactory.CreateCommand(sql, connection);
        return command.executeScalarString(context);
    }

    private static void executeNonQuery(this IDbCommand? sqlCommand, string? context)
    {
        // The duration is logged in the finally with the context in every case, including the
        // silent skip of a null command.
        DateTime start = DateTime.Now;
        try
        {
            if(sqlCommand == null)
                return;

            sqlCommand.ExecuteNonQuery();
        }
        catch(Exception exception)
        {
            // Failures are rethrown with the method name and the command text, keeping the
            // original as inner exception.
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sqlCommand?.CommandText}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, context);
        }
    }

    /// <summary>
    /// Takes the first column of the first row. DBNull gives null; other values go through
    /// Convert.ToInt32, so a long 5 gives 5 and a string 12 gives 12. A query with no rows makes
    /// ExecuteScalar return null, which Convert.ToInt32 turns into 0.
    /// </summary>
    private static int? executeScalar(this IDbCommand? sqlCommand, string? context)
    {
        DateTime start = DateTime.Now;
        try
        {
            if(sqlCommand == null)
                return default;

            object? result = sqlCommand.ExecuteScalar();
            return result != DBNull.Value
                ? Convert.ToInt32(result)
                : (int?)null;
        }
        catch(Exception exception)
        {
            // Failures are rethrown with the method name and the command type, keeping the
            // original as inner exception.
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sqlCommand?.CommandType}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, context);
        }
    }

    /// <summary>
    /// Same steps as executeScalar but with Convert.ToDecimal; DBNull gives null and a query with
    /// no rows gives 0.
    /// </summary>
    private static decimal? executeScalarDecimal(this IDbCommand? sqlCommand, string? context)
    {
        DateTime start = DateTime.Now;
        try
        {
            if(sqlCommand == null)
                return default;

            object? result = sqlCommand.ExecuteScalar();
            return result != DBNull.Value
                ? Convert.ToDecimal(result)
                : (decimal?)null;
        }
        catch(Exception exception)
        {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sqlCommand?.CommandType}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, context);
        }
    }

    /// <summary>
    /// Same steps as executeScalar but with Convert.ToDateTime; DBNull gives null, and a query with
    /// no rows gives DateTime.MinValue because Convert turns null into that value.
    /// </summary>
    private static DateTime? executeScalarDateTime(this IDbCommand? sqlCommand, string? context)
    {
        DateTime start = DateTime.Now;
        try
        {
            if(sqlCommand == null)
                return default;

            object? result = sqlCommand.ExecuteScalar();
            return result != DBNull.Value
                ? Convert.ToDateTime(result)
                : (DateTime?)null;
        }
        catch(Exception exception)
        {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sqlCommand?.CommandType}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, context);
        }
    }

    /// <summary>
    /// Same steps as executeScalar but with Convert.ToString; DBNull gives null, while a query with
    /// no rows gives an empty string.
    /// </summary>
    private static string? executeScalarString(this IDbCommand? sqlCommand, string? context)
    {
        DateTime start = DateTime.Now;
        try
        {
            if(sqlCommand == null)
                return default;

            object? result = sqlCommand.ExecuteScalar();
            return result != DBNull.Value
                ? Convert.ToString(result)
                : default;
        }
        catch(Exception exception)
        {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: {sqlCommand?.CommandType}", exception);
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, context);
        }
    }

    /// <summary>
    /// reads one value of the given column of the current record
    /// </summary>
    private static object? readValue(this IDataRecord reader, int i)
    {
        // DBNull returns null before any type lookup, so every case below handles only real
        // values.
        if(reader.IsDBNull(i))
            return null;

        // The provider's type name is lowercased and its size part removed, e.g. NVARCHAR(50)
        // becomes nvarchar and decimal(18,2) becomes decimal, so one case covers every size.
        string? typeName = reader.GetDataTypeName(i).ToLower();
        typeName = removeQuantifier(typeName);
            
        // The duration of each single value read is logged in the finally, with the type name and
        // column index as context.
        DateTime start = DateTime.Now;
        try
        {
            switch(typeName)
            {
                case "bit":
                    return reader.GetBoolean(i);
                // Byte and short values are widened to int, so callers get int for every integer
                // type.
                case "tinyint":
                    return (int)reader.GetByte(i);
                case "uniqueidentifier":
                    return reader.GetGuid(i);
                case "datetime":
                    return reader.GetDateTime(i);
                case "date":
                    return reader.GetDateTime(i);
                // SqlClient reads time as TimeSpan; the SQLite reader returns the stored value as
                // Int64; any other reader gives null.
                case "time":
                {
                    if(reader is System.Data.SqlClient.SqlDataReader sqlReader)
                        return sqlReader.GetTimeSpan(i);
                    else if(reader is System.Data.SQLite.SQLiteDataReader sqLiteReader)
                        return sqLiteReader.GetInt64(i);
                    else
                        return null;
                }
                case "smallint":
                    return (int)reader.GetInt16(i);
                case "int":
                case "integer":
                    return reader.GetInt32(i);
                case "bigint":
                    // bigint is narrowed to int inside checked, so a value outside the int range
                    // throws OverflowException, which FetchAllRows then wraps.
                    return checked((int)reader.GetInt64(i));
                case "decimal":
                    return reader.GetDecimal(i);
                case "numeric":
                    // The provider's value is converted to decimal as returned.
                    return Convert.ToDecimal(reader.GetValue(i), CultureInfo.InvariantCulture);
                case "varchar":
                case "nvarchar":
                case "text":
                case "nvarchar]":
                case "ntext":
                    return reader.GetString(i);
                    
                // On SQLite, as judged by the user database's settings rather than by the reader,
                // the stored bytes are read as hex text and decoded, the reverse of
                // ToSqlAssignment(byte[]). With SqlClient the bytes are parsed as geography
                // well-known binary with SRID 4326. Any other reader, and any failure in either
                // path, returns the raw reader[i].
                case "blob":
                case "varbinary":
                case "image":
                    try
                    {
                        if(DatabaseSettings.UserDatabase?.IsSqlite == true)
                            return fromHexString(toString((byte[])reader[i]));

                        var sqlReader = reader as System.Data.SqlClient.SqlDataReader;
                        if(sqlReader == null)
                            return reader[i];
                        
                        return SqlGeography.STGeomFromWKB(sqlReader.GetSqlBytes(i), 4326);
                    }
                    catch(Exception            _)
                    {
                        return reader[i];
                    }
                // An empty type name has already become null in removeQuantifier, so both cases
                // read the value as a string.
                case null:
                case "":
                    return reader.GetString(i);
                // Any type name not listed above, e.g. float or datetime2, throws here; the
                // finally still logs the duration.
                default:
                    throw new Exception($"{MethodBase.GetCurrentMethod()?.Name}: unsupported datatype {typeName}");
            }
        }
        finally
        {
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, $"{typeName}, {i}");
        }
    }

    /// <summary>
    /// removes length qualifiers in the type name coming from database
    /// </summary>
    /// <param name="dataTypeName"></param>
    /// <returns></returns>
    private static string? removeQuantifier(string? dataTypeName)
    {
        // Cuts at the first opening parenthesis, e.g. varchar(max) gives varchar; a name without
        // one is returned unchanged, and null or empty gives null.
        if(string.IsNullOrEmpty(dataTypeName))
            return null;

        var index = dataTypeName.IndexOf('(');
        if(index >= 0)
            return dataTypeName.Substring(0, index);
        else
            return dataTypeName;
    }
        
    /// <summary>
    /// returns whether the given table has already been created
    /// </summary>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public static bool TableExists(string tableName)
    {
        // The query is chosen from UserDatabase.IsSqlServer, so a null UserDatabase selects the
        // SQLite form; the name passes through ToSqlString before it is quoted, and only a count
        // of exactly 1 gives true.
        return ExecuteScalarInt(DatabaseSettings.UserDatabase?.IsSqlServer == true
                                    ? "select\r\n" +
                                      "    count(1)\r\n" +
                                      "from\r\n" +
                                      "    information_schema.tables x\r\n" +
                                      "where\r\n" +
                                      "    x.table_name='" + tableName.ToSqlString() + "'"
                                    : "select\r\n" +
                                      "    count(1)\r\n" +
                                      "from\r\n" +
                                      "    sqlite_master x\r\n" +
                                      "where\r\n" +
                                      "    x.type='table'\r\n" +
                                      "    and x.name='" + tableName.ToSqlString() + "';") == 1;
    }
}
