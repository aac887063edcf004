/*
 * Chooses between SQL Server and SQLite ADO.NET types. A connection is picked from its connection
 * string, a command from the runtime type of the connection it will run on, and a parameter from
 * the IsSqlite flag of the given settings. A command built on a connection made here therefore
 * gets the matching provider's command type.
 */
using System.Data;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using SqlSqlCommand = System.Data.SqlClient.SqlCommand;
using SqlSqlConnection = System.Data.SqlClient.SqlConnection;
using SqlSqlParameter = System.Data.SqlClient.SqlParameter;
using SQLiteSqlCommand = System.Data.SQLite.SQLiteCommand;
using SQLiteSqlConnection = System.Data.SQLite.SQLiteConnection;
using SQLiteSqlParameter = System.Data.SQLite.SQLiteParameter;

namespace de.ixvivia.Charis.Objects;

public static class SqlFactory {
    public static IDbConnection CreateConnection(string connectionString) {
        // A null or empty string gives a null connection rather than an exception, so callers must
        // check the result.
        if (string.IsNullOrEmpty(connectionString) == true) return null;
        // Any string containing "server=" is treated as SQL Server; every other string falls
        // through to SQLite, including ones that are not valid connection strings.
        if (connectionString.ContainsIgnoreCase("server=") == true) return new SqlSqlConnection(connectionString);

        return new SQLiteSqlConnection(connectionString);
    }

    /// <summary>
    ///     Use with not known connected database (sql server, sqlite).
    /// </summary>
    /// <param name="sql"></param>
    /// <param name="con"></param>
    /// <returns></returns>
    public static DbCommand CreateCommand(string sql, IDbConnection con) {
        // The choice follows the connection's runtime type, and any other provider yields null.
        // Both branches set a 180-second timeout.
        switch (con) {
            case SqlSqlConnection sqlCon: {
                SqlSqlCommand sqlCommand = new(sql, sqlCon) {CommandTimeout = 180};
                return sqlCommand;
            }

            case SQLiteSqlConnection sqLiteSqlConnection: {
                SQLiteSqlCommand sqLiteSqlCommand = new(sql, sqLiteSqlConnection) {CommandTimeout = 180};
                return sqLiteSqlCommand;
            }
        }

        return null;
    }

    public static DbParameter CreateDbParameter(DatabaseSettings databaseSettings, string name, DbType type) {
        // Unlike the other two methods, this decides by settings rather than by a connection, so
        // the settings must match the connection the parameter is used with.
        if (databaseSettings.IsSqlite == true) return new SQLiteSqlParameter(name, type);

        return new SqlSqlParameter {ParameterName = name, DbType = type};
    }
}
