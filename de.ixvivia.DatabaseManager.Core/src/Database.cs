/*
 * Runs SQL Server administration tasks through SqlClient and DacFx: backup and restore, bacpac
 * export and import, creating and dropping databases, switching user-access mode, and managing
 * database users and role memberships. Each method opens its own SqlConnection from the given
 * Connection, so server-level work uses that connection while role work needs a copy whose
 * Databasename is the target. The restore and import flows read the target's user roles, set it to
 * single-user, drop it, recreate it, add back missing users and memberships, and return it to
 * multi-user mode even when a step fails. Names are bracket- or quote-escaped before being placed
 * in T-SQL, and lookups by name pass the name as a parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Dac;

namespace de.ixvivia.DatabaseManager.Core
{
    public static class Database
    {
        public static void CreateBackup(Connection databaseConnection, string database, string backupFile)
        {
            if (string.IsNullOrWhiteSpace(database))
            {
                throw new Exception("Database name is empty.");
            }

            if (string.IsNullOrWhiteSpace(backupFile))
            {
                throw new Exception("Backup file name is empty.");
            }

            // Init overwrites existing backup sets in the file, and stats = 10 reports progress in
            // steps of 10 percent; the database name also serves as the backup set name.
            string tSQL = "backup database [" + escapeIdentifier(database) + "] " +
                $"to disk = N'{escapeLiteral(backupFile)}' " +
                $"with noformat, init, name = N'{escapeLiteral(database)}', " +
                "skip, norewind, nounload, stats = 10";

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                // Zero removes the command timeout, because backups of large databases can run far
                // longer than the default 30 seconds.
                command.CommandTimeout = 0;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns a backup folder as this machine sees it: the result of GetBackupPath, or the
        /// instance path plus \Backup when the database name is empty. When the local host name
        /// differs from the server part of Hostname, the drive path becomes an administrative share
        /// path. Example: host sql01\inst and folder D:\Backups give \\sql01\D$\Backups.
        /// </summary>
        public static string? GetBackupPathAsUnc(Connection databaseConnection, string database)
        {
            var databaseHost = serverName(databaseConnection.Hostname);
            var hostName = Dns.GetHostName();
            if (string.IsNullOrEmpty(hostName))
            {
                throw new Exception("Current host name could not be retrieved.");
            }

            var backupPath = GetBackupPath(databaseConnection, database);
            if (!string.IsNullOrEmpty(backupPath))
            {
                // The comparison ignores case and uses only the part of Hostname before any
                // backslash, so sql01\inst counts as local on a machine named SQL01.
                return
                    !hostName.Equals(databaseHost, StringComparison.OrdinalIgnoreCase) ? convertToUnc(databaseHost, backupPath) : backupPath;
            }

            // Reached only when the database name is null or empty, because GetBackupPath
            // otherwise returns a non-empty path; getInstancePath then reads the first file row on
            // the server.
            var instancePath = getInstancePath(databaseConnection, database);
            return (hostName.Equals(databaseHost, StringComparison.OrdinalIgnoreCase)
                       ? instancePath
                       : convertToUnc(databaseHost, instancePath)
                   ) + "\\Backup";
        }

        /// <summary>
        /// Returns null only for an empty database name; otherwise it returns the folder of the
        /// newest disk backup that msdb records for that database, or the instance default.
        /// </summary>
        public static string? GetBackupPath(Connection databaseConnection, string? database = null)
        {
            if (string.IsNullOrEmpty(database))
            {
                return null;
            }

            // device_type 2 limits the history to disk backups, and ordering by backup_finish_date
            // desc with top 1 picks the latest.
            var tSQL = "select top 1 b.physical_device_name from " +
                       "msdb.dbo.backupset a inner join msdb.dbo.backupmediafamily b on a.media_set_id = b.media_set_id " +
                       "where b.device_type=2 and a.database_name=@database " +
                       "order by a.backup_finish_date desc";

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                command.Parameters.AddWithValue("@database", database);
                using var reader = command.ExecuteReader();
                var backupFile = !reader.Read() ? null : reader.GetString(0);
                if (!string.IsNullOrEmpty(backupFile))
                {
                    // Only the folder is returned, e.g. D:\Backups\db.bak gives D:\Backups.
                    return Path.GetDirectoryName(backupFile);
                }
            }

            // With no backup history the default is the instance folder, the part of any file path
            // before \DATA\ (else the file's folder), plus \Backup.
            return getInstancePath(databaseConnection) + "\\Backup";
        }

        /// <summary>
        /// Returns whether the target existed before. Only in that case is userRoles filled with
        /// its memberships, excluding db_owner and public, read before the drop so they can be
        /// reapplied to the restored database.
        /// </summary>
        public static bool RestoreFromBackupAndRestoreUserRoles(Connection databaseConnection, string targetDatabase, string backupFile, out IList<UserRole>? userRoles, string? sourceDatabase = null)
        {
            userRoles = null;
            // Role queries run in the connected database, so they need the target as Databasename;
            // server-level steps keep the original connection.
            var dbConnection = new Connection(databaseConnection) { Databasename = targetDatabase };
            var existsDatabase = DatabaseExists(databaseConnection, targetDatabase);
            if (existsDatabase)
            {
                userRoles = RetrieveUserRoles(dbConnection);
                // Rollback immediate ends other sessions so the drop can go ahead; DropDatabase
                // also does this itself.
                SetDatabaseToSingleUser(databaseConnection, targetDatabase);
                DropDatabase(databaseConnection, targetDatabase);
            }

            try
            {
                RestoreFromBackup(databaseConnection, backupFile, targetDatabase);
                RestoreUserRoles(dbConnection, userRoles);
            }
            finally
            {
                // Runs after success or failure, so the database is left open to other sessions
                // again.
                SetDatabaseToMultiUser(databaseConnection, targetDatabase);
            }

            return existsDatabase;
        }

        /// <summary>
        /// Restores over any database named targetDatabase, moving the files to
        /// &lt;instance&gt;\DATA\&lt;target&gt;.mdf and &lt;target&gt;_log.ldf and then renaming
        /// the logical files to match. Example: a backup with logical files Shop and Shop_log
        /// restored as Shop_Test gets Shop_Test.mdf and Shop_Test_log.ldf, and logical names
        /// Shop_Test and Shop_Test_log.
        /// </summary>
        public static void RestoreFromBackup(Connection databaseConnection, string backupFile, string targetDatabase)
        {
            // D and L are the Type values that restore filelistonly reports for data and log
            // files; only the first file of each type is moved.
            var oldDatabase = getLogicalFilename(databaseConnection, backupFile, "D");
            var oldLog = getLogicalFilename(databaseConnection, backupFile, "L");

            // Without a database name, the folder comes from the first file row on the whole
            // server.
            var path = getInstancePath(databaseConnection);
            var newLog = targetDatabase + "_log";

            var tSQL = "restore database [" + escapeIdentifier(targetDatabase) + "] " +
                       $"from disk = N'{escapeLiteral(backupFile)}' " +
                       "with file = 1, " +
                       $"move N'{escapeLiteral(oldDatabase)}' TO N'{escapeLiteral(path)}\\DATA\\{escapeLiteral(targetDatabase)}.mdf', " +
                       $"move N'{escapeLiteral(oldLog)}' TO N'{escapeLiteral(path)}\\DATA\\{escapeLiteral(newLog)}.ldf', " +
                       "nounload, replace, stats = 5 ";

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                command.CommandTimeout = 0;
                command.ExecuteNonQuery();
            }

            // Names are compared case-sensitively, so a change of case alone still triggers a
            // rename.
            if (!oldDatabase.Equals(targetDatabase))
            {
                AlterFileName(databaseConnection, targetDatabase, oldDatabase, targetDatabase);
            }

            if (!oldLog.Equals(newLog))
            {
                AlterFileName(databaseConnection, targetDatabase, oldLog, newLog);
            }
        }

        /// <summary>
        /// Takes the first file path from sys.master_files and cuts it before \DATA\; a path
        /// without that segment gives the folder holding the file.
        /// </summary>
        private static string? getInstancePath(Connection databaseConnection, string? database = null)
        {
            // The filter matches the name column of sys.master_files, which holds logical file
            // names, so the row is found only when a file carries the given name.
            string tSQL = string.IsNullOrWhiteSpace(database)
                              ? "select physical_name from sys.master_files"
                              : "select physical_name from sys.master_files where name=@database";

            string? path;
            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                if (!string.IsNullOrWhiteSpace(database))
                {
                    command.Parameters.AddWithValue("@database", database);
                }

                using var reader = command.ExecuteReader();
                // Only the first row is used, and without an order by, which file that is depends
                // on the server.
                path = !reader.Read() ? null : reader.GetString(0);
            }

            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Example: D:\SQL\MSSQL\DATA\x.mdf gives D:\SQL\MSSQL; E:\Files\x.mdf has no \DATA\
            // and gives E:\Files.
            var i = path.IndexOf("\\DATA\\", StringComparison.Ordinal);
            return i < 0 ? Path.GetDirectoryName(path) : path.Substring(0, i);
        }

        /// <summary>
        /// Joins the server part of the host, the drive letter followed by $, and the rest of the
        /// path. Example: host db1\inst and E:\Data\Backup give \\db1\E$\Data\Backup.
        /// </summary>
        private static string? convertToUnc(string? databaseHost, string? instancePath)
        {
            var host = serverName(databaseHost);
            var drive = driveLetter(instancePath);
            var path = directoryPath(instancePath);
            return $"\\\\{host}\\{drive}${path}";
        }

        /// <summary>
        /// Returns everything after the first colon, e.g. E:\Data gives \Data; a path without a
        /// colon is returned whole, as driveLetter also does.
        /// </summary>
        private static string? directoryPath(string? instancePath)
        {
            if (string.IsNullOrEmpty(instancePath))
            {
                return null;
            }

            if (!instancePath.Contains(":"))
            {
                return instancePath;
            }

            var i = instancePath.IndexOf(":", StringComparison.Ordinal);
            return instancePath.Substring(i + 1, instancePath.Length - (i + 1));
        }

        /// <summary>
        /// Returns everything before the first colon, e.g. E:\Data gives E.
        /// </summary>
        private static string? driveLetter(string? instancePath)
        {
            if (string.IsNullOrEmpty(instancePath))
            {
                return null;
            }

            if (!instancePath.Contains(":"))
            {
                return instancePath;
            }

            var i = instancePath.IndexOf(":", StringComparison.Ordinal);
            return instancePath.Substring(0, i);
        }

        /// <summary>
        /// Cuts a named-instance suffix, e.g. sql01\inst gives sql01; a host without a backslash is
        /// returned unchanged, and null or empty gives null.
        /// </summary>
        private static string? serverName(string? databaseHost)
        {
            if (string.IsNullOrEmpty(databaseHost))
            {
                return null;
            }

            if (!databaseHost.Contains(@"\"))
            {
                return databaseHost;
            }

            var i = databaseHost.IndexOf(@"\", StringComparison.Ordinal);
            return databaseHost.Substring(0, i);
        }

        /// <summary>
        /// A bare file name goes into the Bacpac-Files folder under My Documents; a name with any
        /// folder part, relative or absolute, is exported as given.
        /// </summary>
        public static void CreateBacPac(Connection databaseConnection, string database, string bacPacFile)
        {
            if (string.IsNullOrWhiteSpace(database))
            {
                throw new Exception("Database name is empty.");
            }

            if (string.IsNullOrWhiteSpace(bacPacFile))
            {
                throw new Exception("BacPac file name is empty.");
            }

            // DacServices connects with the server settings; the database to export is passed
            // separately, so Databasename need not be set.
            var dacServices = new DacServices(databaseConnection.ConnectionString);
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(bacPacFile)))
            {
                dacServices.ExportBacpac(bacPacFile, database);
                return;
            }

            var foldername = AssureBacPacFolder();
            var filename = Path.Combine(foldername, bacPacFile);
            dacServices.ExportBacpac(filename, database);
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder exists, and SpecialFolderOption.Create also
        /// creates My Documents if it is missing.
        /// </summary>
        public static string AssureBacPacFolder()
        {
            var foldername = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create), "Bacpac-Files");
            Directory.CreateDirectory(foldername);
            return foldername;
        }

        /// <summary>
        /// Follows the same sequence and return value as RestoreFromBackupAndRestoreUserRoles, with
        /// a bacpac import in place of the backup restore.
        /// </summary>
        public static bool ImportBacPacAndRestoreUserRoles(Connection databaseConnection, string targetDatabase, string bacPacFile, out IList<UserRole>? userRoles)
        {
            userRoles = null;
            var dbConnection = new Connection(databaseConnection) { Databasename = targetDatabase };
            var existsDatabase = DatabaseExists(databaseConnection, targetDatabase);
            if (existsDatabase)
            {
                userRoles = RetrieveUserRoles(dbConnection);
                SetDatabaseToSingleUser(databaseConnection, targetDatabase);
                DropDatabase(databaseConnection, targetDatabase);
            }

            try
            {
                ImportBacPac(databaseConnection, bacPacFile, targetDatabase);
                RestoreUserRoles(dbConnection, userRoles);
            }
            finally
            {
                SetDatabaseToMultiUser(databaseConnection, targetDatabase);
            }

            return existsDatabase;
        }

        public static void ImportBacPac(Connection databaseConnection, string bacPacFile, string targetDatabase)
        {
            var dacServices = new DacServices(databaseConnection.ConnectionString);
            // Path.Combine returns bacPacFile unchanged when it is rooted, so an absolute path
            // bypasses the Bacpac-Files folder, while a relative one is read from it.
            var bacPackage = BacPackage.Load(Path.Combine(AssureBacPacFolder(), bacPacFile));
            dacServices.ImportBacpac(bacPackage, targetDatabase, new DacImportOptions());
        }

        /// <summary>
        /// Renames a logical file of the database; the physical file on disk keeps its name.
        /// </summary>
        public static void AlterFileName(Connection databaseConnection, string database, string currentFilename, string newFilename)
        {
            if (string.IsNullOrWhiteSpace(database))
            {
                throw new Exception("Database name is empty.");
            }

            if (string.IsNullOrWhiteSpace(currentFilename))
            {
                throw new Exception("Current filename name is empty.");
            }

            if (string.IsNullOrWhiteSpace(newFilename))
            {
                throw new Exception("New filename name is empty.");
            }

            var tSQL = $"alter database [{escapeIdentifier(database)}] " +
                $"modify file (name='{escapeLiteral(currentFilename)}', newname='{escapeLiteral(newFilename)}')";

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// In the result of restore filelistonly, column 0 is LogicalName and column 2 is Type. The
        /// first row whose Type matches fileType, ignoring case, wins, and a backup with no match
        /// throws.
        /// </summary>
        private static string getLogicalFilename(Connection databaseConnection, string backupFile, string fileType)
        {
            var tSQL = "restore filelistonly from disk=N'" + escapeLiteral(backupFile) + "'";

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand(tSQL, conn);
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    var type = reader.GetString(2);
                    if (fileType.Equals(type, StringComparison.OrdinalIgnoreCase))
                    {
                        return reader.GetString(0);
                    }
                }

                throw new Exception("Logical filename for \"" + fileType + "\" cannot be retrieved.");
            }
        }

        public static bool DatabaseExists(Connection databaseConnection, string database)
        {
            // Reads the sysdatabases compatibility view; any row count above zero means the
            // database exists.
            var tSQL = "select count(1) from sysdatabases where name=@database";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            // A null name is sent as an empty string rather than DBNull.
            command.Parameters.AddWithValue("@database", database ?? string.Empty);
            using var reader = command.ExecuteReader();
            return reader.Read() && reader.GetInt32(0) > 0;
        }

        public static IList<string> ExistingDatabases(Connection databaseConnection)
        {
            var foundDatabases = new List<string>();

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();

                // Leaves out the four system databases and any name containing $, and sorts by
                // name.
                using var command = new SqlCommand("select [name] from sys.databases where [name] not in ('master', 'model', 'msdb', 'tempdb') and [name] not like '%$%' order by [name]", conn);
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // The as cast yields null for DBNull, and null or empty names are skipped.
                    var database = reader[0] as string;
                    if (!string.IsNullOrEmpty(database))
                    {
                        foundDatabases.Add(database);
                    }
                }

                return foundDatabases;
            }
        }

        public static void CreateDatabase(Connection databaseConnection, string database)
        {
            // Creates the database with the server's default file settings.
            var tSQL = "create database [" + escapeIdentifier(database) + "]";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        public static void DropDatabase(Connection databaseConnection, string database)
        {
            // Forcing single-user first rolls back open sessions so they cannot block the drop.
            SetDatabaseToSingleUser(databaseConnection, database);
            var tSQL = "drop database [" + escapeIdentifier(database) + "]";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        public static void SetDatabaseToSingleUser(Connection databaseConnection, string database)
        {
            var tSQL = "alter database [" + escapeIdentifier(database) + "] set single_user with rollback immediate";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        public static void SetDatabaseToMultiUser(Connection databaseConnection, string database)
        {
            var tSQL = "alter database [" + escapeIdentifier(database) + "] set multi_user";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Does nothing for null or when the membership already exists. Otherwise it creates the
        /// user from the login of the same name if needed, then adds it to the role. The connection
        /// must name the target database, since sp_helpuser and the DDL run in the connected
        /// database.
        /// </summary>
        public static void AssureUserRole(Connection databaseConnection, UserRole userRole)
        {
            if (userRole == null)
            {
                return;
            }

            var currentUserRoles = RetrieveUserRoles(databaseConnection);
            if (currentUserRoles.Contains(userRole))
            {
                return;
            }

            AssureUser(databaseConnection, userRole.User);
            alterRole(databaseConnection, userRole);
        }

        public static void AssureUser(Connection databaseConnection, string user)
        {
            if (string.IsNullOrEmpty(user))
            {
                return;
            }

            // Each user is gathered from the membership list, so only users that show up with a
            // role other than db_owner or public count as present here.
            var currentUsers = RetrieveUserRoles(databaseConnection).Select(x => x.User).Distinct().ToList();
            if (currentUsers.Contains(user))
            {
                return;
            }

            createUser(databaseConnection, user);
        }

        /// <summary>
        /// sp_helpuser gives one row per user and role in the connected database, with the user in
        /// column 0 and the role in column 1. Rows for db_owner and public are dropped, so those
        /// memberships are never saved or reapplied.
        /// </summary>
        public static IList<UserRole> RetrieveUserRoles(Connection databaseConnection)
        {
            var userRoles = new List<UserRole>();

            using (var conn = new SqlConnection(databaseConnection.ConnectionString))
            {
                conn.Open();
                using var command = new SqlCommand("exec sp_helpuser", conn);
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    var user = reader.GetString(0);
                    var role = reader.GetString(1);

                    if ("db_owner".Equals(role, StringComparison.OrdinalIgnoreCase) || "public".Equals(role, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    userRoles.Add(new UserRole(user, role));
                }

                return userRoles;
            }
        }

        /// <summary>
        /// Null or empty input does nothing. Otherwise it reads the memberships now present,
        /// creates the missing users named in the saved list, then adds the memberships that are
        /// not yet there.
        /// </summary>
        public static void RestoreUserRoles(Connection databaseConnection, IList<UserRole>? userRoles)
        {
            if (userRoles == null)
            {
                return;
            }

            if (!userRoles.Any())
            {
                return;
            }

            var currentUserRoles = RetrieveUserRoles(databaseConnection);
            var currentUsers = currentUserRoles.Select(x => x.User).Distinct().ToList();

            // Every user in the saved list needs a database user before alter role can add it as a
            // member.
            var rolesToBecomeUsers = userRoles.Select(x => x.User).Distinct().ToList();

            assureUsers(databaseConnection, currentUsers, rolesToBecomeUsers);
            AssureUserRoles(databaseConnection, currentUserRoles, userRoles);
        }

        public static void AssureUserRoles(Connection databaseConnection, IList<UserRole> currentUserRoles, IList<UserRole>? userRoles)
        {
            if (userRoles == null)
            {
                return;
            }

            if (!userRoles.Any())
            {
                return;
            }

            foreach (var userRole in userRoles)
            {
                // Uses UserRole.Equals, which matches on both User and Role with case-sensitive
                // string comparison.
                if (currentUserRoles.Any(x => userRole.Equals(x)))
                {
                    continue;
                }

                alterRole(databaseConnection, userRole);
            }
        }

        private static void assureUsers(Connection databaseConnection, IEnumerable<string> currentUsers, IList<string>? users)
        {
            if (users == null)
            {
                return;
            }

            if (!users.Any())
            {
                return;
            }

            // Except also removes duplicates, so each missing user is created once.
            foreach (var user in users.Except(currentUsers))
            {
                createUser(databaseConnection, user);
            }
        }

        private static void alterRole(Connection databaseConnection, UserRole userRole)
        {
            // Example: role db_datareader and user app give "alter role [db_datareader] add member
            // [app]".
            var tSQL = $"alter role [{escapeIdentifier(userRole.Role)}] " +
                       $"add member [{escapeIdentifier(userRole.User)}]";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        private static void createUser(Connection databaseConnection, string user)
        {
            // The database user takes the name of a server login of the same name, which must
            // already exist for the statement to succeed.
            var tSQL = $"create user [{escapeIdentifier(user)}] for login [{escapeIdentifier(user)}]";

            using var conn = new SqlConnection(databaseConnection.ConnectionString);
            conn.Open();
            using var command = new SqlCommand(tSQL, conn);
            command.ExecuteNonQuery();
        }

        private static string? escapeIdentifier(string? value)
        {
            // Doubling ] keeps a name inside brackets as one identifier, e.g. a]b becomes [a]]b].
            return value?.Replace("]", "]]");
        }

        private static string? escapeLiteral(string? value)
        {
            // Doubling quotes keeps the value inside N'...', e.g. it's becomes it''s.
            return value?.Replace("'", "''");
        }
    }
}
