/*
 * Picks the ADO.NET provider, SQL Server or SQLite, for connections, commands and parameters.
 * Depending on the call, the choice comes from the connection string, the connection's type or the
 * database settings.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects;

public static class SqlFactory
{
    public static IDbConnection CreateConnection(string connectionString)
    {
        if (string.IsNullOrEmpty(connectionString))
        {
            throw new ArgumentException("Empty connection string");
        }

        // Any connection string containing "server=" in any letter case goes to SQL Server; "Data
        // Source=app.db" has no such part and opens SQLite.
        if (connectionString.ContainsIgnoreCase("server="))
        {
            return new SqlConnection(connectionString);
        }

        return new SQLiteConnection(connectionString);
    }

    public static DbCommand CreateCommand(string sql, IDbConnection con)
    {
        if (con is SqlConnection sqlCon)
        {
            return new SqlCommand(sql, sqlCon) { CommandTimeout = 180 };
        }

        if (con is SQLiteConnection sqliteCon)
        {
            return new SQLiteCommand(sql, sqliteCon) { CommandTimeout = 180 };
        }

        // A connection of any other type gets no command, and the caller receives null.
        return null;
    }

    public static DbParameter CreateDbParameter(DatabaseSettings databaseSettings,
        string name, DbType type)
    {
        if (databaseSettings.IsSqlite)
        {
            return new SQLiteParameter(name, type);
        }

        return new SqlParameter { ParameterName = name, DbType = type };
    }
}
