/*
 * Parses and holds connection settings for either a SQL Server database, given as name and host,
 * or a SQLite file. It keeps two process-wide instances, the model and the user database, in
 * static fields that the Init methods fill. Connection strings are built on demand, checking File
 * first, and the default one is cached after it is first built. Equality and hashing use only Name
 * and Host, while ordering compares ToString text. ModelDatabase and UserDatabase stay null until
 * an Init method has run.
 */
using System;
using System.IO;
using System.Text;
using de.ixvivia.Charis.Conf.Tracing;

#pragma warning disable CA1416

namespace de.ixvivia.Charis.Conf
{
    public class DatabaseSettings : IComparable
    {

        public static string[] CoreTableNames = { "Entity", "Attribute", "FormView", "FormViewWidget", "TableView", "TableViewColumn", "UserEntryPoint" };
        public static string Owner = "dbo";

        /// <summary>
        /// Raw connection-string values. Trusted is emitted only when Username or Password is
        /// empty, and ConnectionTimeout is in seconds, as SQL Server reads it.
        /// </summary>
        public string Trusted { get; } = "True";
        public string MultipleActiveResultSets { get; } = "True";
        public string ConnectionTimeout { get; } = "5";

        /// <summary>
        /// Cache for ConnectionString(). It is never cleared, which holds because every property it
        /// depends on is get-only after construction.
        /// </summary>
        private string connectionString;

        private static DatabaseSettings modelDatabaseSettings;
        private static DatabaseSettings userDatabaseSettings;

        public bool LoidAsPrimaryKey { get; set; } = false;

        /// <summary>
        /// True for any non-empty Host, even when the four-argument file constructor also set File;
        /// buildConnectionString still prefers File in that case.
        /// </summary>
        public bool IsSqlServer
        {
            get
            {
                return !string.IsNullOrEmpty(Host);
            }
        }

        public bool IsSqlite
        {
            get
            {
                return !IsSqlServer;
            }
        }

        public string File { get; }

        /// <summary>
        /// Read from the file's last write time at construction. It is null when there is no file
        /// path or the file does not exist yet.
        /// </summary>
        public DateTime? FileTimestamp { get; private set; }  // last update

        public string Name { get; }
        public string Host { get; }
        public string Username { get; }
        public string Password { get; }

        /// <summary>
        /// Strips at most one of .Test, .Blazor or .Service, checked in that order and
        /// case-sensitively: "Shop.Service" gives "Shop", and "Shop.Blazor.Test" gives
        /// "Shop.Blazor".
        /// </summary>
        public string NameWithoutSuffix
        {
            get
            {
                return removeSuffix(Name);
            }
        }

        public void ResetFileTimestamp()
        {
            FileTimestamp = DateTime.Now;
        }

        /// <summary>
        /// In the server case the keys match ConnectionString() but with Database=master. In the
        /// file case the name is ignored and only Data Source is emitted. The result is not cached.
        /// </summary>
        public string MasterConnectionString()
        {
            return buildConnectionString("master");
        }

        public string ConnectionString()
        {
            return connectionString ?? (connectionString = buildConnectionString(null));
        }

        public override string ToString()
        {
            // Used by CompareTo and LogInformation, so a file instance sorts and logs by its path
            // and a server instance by name@host.
            return string.IsNullOrEmpty(File) ? Name + "@" + Host : File;
        }

        /// <summary>
        /// Only objects of exactly the same runtime type can be equal. The typed overload then
        /// compares Name and Host, so File, Username and Password take no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (GetType() != obj.GetType())
                return false;

            return Equals((DatabaseSettings)obj);
        }

        public override int GetHashCode()
        {
            return (((Name != null) ? Name.GetHashCode() : 0) * 397) ^ ((Host != null) ? Host.GetHashCode() : 0);
        }

        public int CompareTo(object obj)
        {
            // Ordinal comparison of the two ToString results. A null argument compares as a null
            // string, which sorts before this instance and gives a positive result.
            return string.Compare(ToString(), obj?.ToString(), StringComparison.Ordinal);
        }

        protected bool Equals(DatabaseSettings other)
        {
            return Name == other.Name && Host == other.Host;
        }

        public DatabaseSettings(string nameHost)
        {
            if (string.IsNullOrEmpty(nameHost))
            {
                throw new Exception("host name is empty");
            }

            if (!nameHost.Contains("@"))
            {
                // local file
                var file = nameHost.Replace("\"", "");
                // A bare file name yields an empty folder, so nothing is created. Otherwise the
                // folder is created on disk as a side effect, though the file itself need not
                // exist.
                var folder = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                Name = null;
                Host = null;
                File = file;
                FileTimestamp = getFileTimestamp(File);
            }
            else
            {
                var nameAndHost = nameHost.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                if (nameAndHost.Length != 2)
                {
                    throw new Exception("invalid format; use format name@host");
                }

                Name = nameAndHost[0];
                Host = nameAndHost[1];
            }
        }

        /// <summary>
        /// An '@' in name is split only when host is empty. ("Shop@srv", null) gives Name "Shop"
        /// and Host "srv", while ("Shop@srv", "x") keeps the name as given. Parts past the second
        /// are dropped.
        /// </summary>
        public DatabaseSettings(string name, string host)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new Exception("invalid settings for database; database name is empty");
            }

            if (string.IsNullOrEmpty(host) && name.Contains("@"))
            {
                // name@host
                var nameAndHost = name.Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries);

                Name = nameAndHost[0];
                Host = nameAndHost[1];
            }
            else
            {
                Name = name;
                Host = host;
            }
        }

        /// <summary>
        /// Quotes are stripped before the checks, and the file must exist unless createFile is
        /// true. Name and Host are kept as passed, so Host decides IsSqlServer independently of
        /// File.
        /// </summary>
        public DatabaseSettings(string name, string host, string file, bool createFile = false)
        {
            var f = file?.Replace("\"", "");
            if (string.IsNullOrEmpty(f))
            {
                throw new Exception("invalid settings for database; database file is empty");
            }

            if (!createFile && !System.IO.File.Exists(f))
            {
                throw new Exception($"invalid settings for database; database file {f} not found");
            }

            Name = name;
            Host = host;
            File = f;
            FileTimestamp = getFileTimestamp(File);
        }

        /// <summary>
        /// Delegates to the name/host constructor, so the name@host form works here too. With both
        /// credentials non-empty, buildConnectionString uses User Id and Password instead of
        /// Trusted_Connection.
        /// </summary>
        public DatabaseSettings(string name, string host, string username, string password) :
            this(name, host)
        {
            Username = username;
            Password = password;
        }

        public static void LogInformation()
        {
            var s = new StringBuilder();
            s.AppendLine("** database settings ***************************************");
            s.AppendLine($"model database: {ModelDatabase}");
            s.AppendLine($"user database : {UserDatabase}");
            s.AppendLine("************************************************************");
            Log.Information("database settings", s);
        }

        public bool IsNew { get; set; }

        public static DatabaseSettings ModelDatabase
        {
            get
            {
                return modelDatabaseSettings;
            }
        }

        public static DatabaseSettings UserDatabase
        {
            get
            {
                return userDatabaseSettings;
            }
        }

        /// <summary>
        /// For a file-based user database without a name, falls back to the file name without
        /// extension: "C:\data\Shop.db" gives "Shop". Null when no user database is set.
        /// </summary>
        public static string UserDatabaseName
        {
            get
            {
                var result = userDatabaseSettings?.Name;
                if (result == null)
                {
                    result = Path.GetFileNameWithoutExtension(userDatabaseSettings?.File);
                }
                return result;
            }
        }

        /// <summary>
        /// Null when no user database is set. For a file-based one it is only its Data Source
        /// string.
        /// </summary>
        public static string UserMasterConnectionString()
        {
            return UserDatabase?.buildConnectionString("master");
        }

        /// <summary>
        /// Case-insensitive exact match against Product.CoreName. False when the model is not
        /// initialised or is file-based without a name.
        /// </summary>
        public static bool ModelIsCore
        {
            get
            {
                return Product.CoreName.Equals(modelDatabaseSettings?.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static bool UserIsCore
        {
            get
            {
                return Product.CoreName.Equals(userDatabaseSettings?.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// An empty value clears the setting instead of throwing. A malformed one throws from the
        /// constructor and leaves the previous setting in place.
        /// </summary>
        public static void InitModelDatabase(string nameHost)
        {
            if (string.IsNullOrEmpty(nameHost))
            {
                modelDatabaseSettings = null;
            }
            else
                modelDatabaseSettings = new DatabaseSettings(nameHost);
        }

        public static void InitUserDatabase(string nameHost)
        {
            if (string.IsNullOrEmpty(nameHost))
            {
                userDatabaseSettings = null;
            }
            else
                userDatabaseSettings = new DatabaseSettings(nameHost);
        }

        /// <summary>
        /// The model is replaced before the user value is checked, so a failure on the user side
        /// still leaves the new model setting and a null user setting behind.
        /// </summary>
        public static void InitDatabases(string modelNameHost, string userNameHost)
        {
            InitModelDatabase(modelNameHost);
            if (modelDatabaseSettings == null) throw new Exception("model database cannot be empty");
            InitUserDatabase(userNameHost);
            if (userDatabaseSettings == null) throw new Exception("user database cannot be empty");
        }

        public static void InitModelDatabase(DatabaseSettings model)
        {
            modelDatabaseSettings = model;
        }

        public static void InitUserDatabase(DatabaseSettings user)
        {
            userDatabaseSettings = user;
        }

        public static void InitDatabases(DatabaseSettings model, DatabaseSettings user)
        {
            modelDatabaseSettings = model;
            userDatabaseSettings = user;
        }

        /// <summary>
        /// With Host "localhost\sqlexpress", Name "Shop" and no credentials, this gives
        /// "Server=localhost\sqlexpress; Database=Shop; Trusted_Connection=True;
        /// MultipleActiveResultSets=True; Connection Timeout=5;". A non-null name argument replaces
        /// Name for the Database key only.
        /// </summary>
        private string buildConnectionString(string name = null)
        {
            var builder = new StringBuilder();

            if (!string.IsNullOrEmpty(File))
            {
                // non-database-server connection - currently SQLite
                appendIfGiven(builder, "Data Source", File);
                return builder.ToString();
            }

            // database-server connection - currently SQL Server

            appendIfGiven(builder, "Server", Host);            // e.g. localhost\\sqlexpress
            appendIfGiven(builder, "Database", name ?? Name); // e.g. name of database

            // more about connection strings under http://www.connectionstrings.com/sql-server/

            // typical database user and password
            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
            {
                // Only the credentials go through quoteIfNeeded; Host and the database name are
                // appended unquoted.
                append(builder, "User Id", quoteIfNeeded(Username));
                append(builder, "Password", quoteIfNeeded(Password));
            }
            else // windows authentication (current user); typically for user databases
            {
                append(builder, "Trusted_Connection", Trusted); // use windows credentials
            }

            appendIfGiven(builder, "MultipleActiveResultSets", MultipleActiveResultSets);
            appendIfGiven(builder, "Connection Timeout", ConnectionTimeout);

            return builder.ToString();
        }

        private void appendIfGiven(StringBuilder s, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            append(s, name, value);
        }

        /// <summary>
        /// A space separates pairs and each pair ends in ';', so the string has no leading space
        /// and ends with a semicolon.
        /// </summary>
        private static void append(StringBuilder s, string name, string value)
        {
            if (s.Length > 0)
                s.Append(" ");
            s.Append($"{name}={value};");
        }

        /// <summary>
        /// Quotes the value when it holds ';', '=', a double or single quote, or leading or
        /// trailing whitespace, and doubles inner double quotes: p;w becomes "p;w" and a"b becomes
        /// "a""b".
        /// </summary>
        private static string quoteIfNeeded(string value)
        {
            if (value.IndexOfAny(new[] { ';', '=', '"', '\'' }) < 0 && value.Trim() == value)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private static DateTime? getFileTimestamp(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return null;
            if (!System.IO.File.Exists(filePath)) return null;
            return new FileInfo(filePath).LastWriteTime;
        }

        private static string removeSuffix(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            if (name.EndsWith(".Test")) return name[..^".Test".Length];
            if (name.EndsWith(".Blazor")) return name[..^".Blazor".Length];
            if (name.EndsWith(".Service")) return name[..^".Service".Length];
            return name;
        }

    }

}
