/*
 * Describes one database, either as a SQL Server name and host (with optional user name and
 * password) or as a SQLite file path, and builds connection strings from it. Which provider
 * applies is decided only by whether Host is set, while the connection string uses the file
 * whenever File is set. Static fields hold the process-wide model and user databases. The Init
 * methods must set them before UserDatabaseName, UserMasterConnectionString, ModelIsCore or
 * UserIsCore give a useful result. Equality and hashing use Name and Host, but ToString and
 * CompareTo prefer the file path.
 */
using de.ixvivia.Charis.Conf.Tracing;
using System;
using System.IO;
using System.Text;

namespace de.ixvivia.Charis.Conf;

public class DatabaseSettings : IComparable
{
    public DatabaseSettings(string nameHost)
    {
        if (string.IsNullOrEmpty(nameHost))
        {
            throw new Exception("host name is empty");
        }

        if (!nameHost.Contains("@"))
        {
            var name = nameHost.Replace("\"", "");

            var directory = Path.GetDirectoryName(name);

            if (!string.IsNullOrEmpty(directory))
            {
                // Only the parent folder is created, not the file, so getFileTimestamp returns
                // null for a file that does not exist yet.
                Directory.CreateDirectory(directory);
            }

            Name = null;
            Host = null;
            File = name;
            FileTimestamp = getFileTimestamp(File);

            return;
        }

        var split = nameHost.Split(new [] {'@'}, StringSplitOptions.RemoveEmptyEntries);

        if (split.Length != 2)
        {
            throw new Exception("invalid format; use format name@host");
        }

        Name = split[0];
        Host = split[1];
    }
        
    /// <summary>
    /// When host is empty and name has the form name@host, the pair is split instead. For example,
    /// ("Sales@srv01", null) gives Name "Sales" and Host "srv01". Otherwise both are stored as
    /// given, and an empty host makes the instance count as SQLite.
    /// </summary>
    public DatabaseSettings(string name, string host)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new Exception("invalid settings for database; database name is empty");
        }

        if (string.IsNullOrEmpty(host) && name.Contains("@"))
        {
            var split = name.Split(new [] {'@'}, StringSplitOptions.RemoveEmptyEntries);
            Name = split[0];
            Host = split[1];

            return;
        }

        Name = name;
        Host = host;
    }
        
    /// <summary>
    /// The file must exist unless createFile is true. Name and Host are kept beside the file, but
    /// buildConnectionString looks at File first and ignores them.
    /// </summary>
    public DatabaseSettings(string name, string host, string file, bool createFile = false)
    {
        var fileName = file?.Replace("\"", "");
        
        if (string.IsNullOrEmpty(fileName))
        {
            throw new Exception("invalid settings for database; database file is empty");
        }

        if (!createFile && !System.IO.File.Exists(fileName))
        {
            throw new Exception($"invalid settings for database; database file {fileName} not found");
        }
            
        Name = name;
        Host = host;
        File = fileName;
        FileTimestamp = getFileTimestamp(File);
    }

    /// <summary>
    /// Chains to the (name, host) constructor, so the name@host splitting applies before the
    /// credentials are stored.
    /// </summary>
    public DatabaseSettings(string name, string host, string username, string password) : this(name, host)
    {
        Username = username;
        Password = password;
    }

    public bool LoidAsPrimaryKey { get; set; }

    /// <summary>
    /// A file-based instance that also has a Host counts as SQL Server here, even though its
    /// connection string is built from the file.
    /// </summary>
    public bool IsSqlServer => !string.IsNullOrEmpty(Host);
    public bool IsSqlite => !IsSqlServer;
    public string File { get; }
    public DateTime? FileTimestamp { get; private set; }
    public string Name { get; }
    public string Host { get; }
    public string Username { get; }
    public string Password { get; }
        
    /// <summary>
    /// Strips at most one of ".Test", ".Blazor" or ".Service" from Name; see removeSuffix.
    /// </summary>
    public string NameWithoutSuffix => removeSuffix(Name);
        
    /// <summary>
    /// Sets the timestamp to the current time instead of reading the file's last write time again.
    /// </summary>
    public void ResetFileTimestamp() =>
        FileTimestamp = DateTime.Now;

    /// <summary>
    /// Uses the same server and credentials with the database "master". For file-based settings
    /// only the file is used, and the name is not.
    /// </summary>
    public string MasterConnectionString() =>
        buildConnectionString(@"master");
        
    /// <summary>
    /// Built on the first call and cached in connectionString, so later calls return the same text.
    /// </summary>
    public string ConnectionString() =>
        connectionString ??= buildConnectionString();

    /// <summary>
    /// The file path takes precedence; otherwise the result is "name@host", which is also what
    /// CompareTo sorts by.
    /// </summary>
    public override string ToString()
    {
        if (!string.IsNullOrEmpty(File))
        {
            return File;
        }

        return Name + @"@" + Host;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requires the exact same runtime type, so a derived instance never equals a base instance
        // with the same values.
        if (GetType() != obj.GetType())
        {
            return false;
        }

        return Equals((DatabaseSettings) obj);
    }

    /// <summary>
    /// Combines only Name and Host, matching Equals(DatabaseSettings), so File does not take part
    /// in the hash.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = Name != null ? Name.GetHashCode() : 0;
            hashCode = (hashCode * 397) ^ (Host != null ? Host.GetHashCode() : 0);
            return hashCode;
        }
    }

    /// <summary>
    /// Ordinal comparison of the ToString texts. When obj is null, string.Compare puts a non-null
    /// string after null and returns a positive value.
    /// </summary>
    public int CompareTo(object obj) =>
        string.Compare(ToString(), obj?.ToString(), StringComparison.Ordinal);

    protected bool Equals(DatabaseSettings other) =>
        Name == other.Name && Host == other.Host;


    public bool IsNew { get; set; }

    /// <summary>
    /// Fixed values that buildConnectionString writes as Trusted_Connection,
    /// MultipleActiveResultSets and Connection Timeout.
    /// </summary>
    public string Trusted { get; } = @"True";
    public string MultipleActiveResultSets { get; } = @"True";
    public string ConnectionTimeout { get; } = @"5";
    public static DatabaseSettings ModelDatabase => modelDatabaseSettings;
    public static DatabaseSettings UserDatabase => userDatabaseSettings;

    /// <summary>
    /// For a file-based user database, Name is null and the file name without its extension is
    /// used: "C:\data\Sales.db" gives "Sales". With no user database both parts are null, and so is
    /// the result.
    /// </summary>
    public static string UserDatabaseName =>
        userDatabaseSettings?.Name ?? Path.GetFileNameWithoutExtension(userDatabaseSettings?.File);
        
    public static string UserMasterConnectionString() =>
        UserDatabase?.buildConnectionString(@"master");

    /// <summary>
    /// Case-insensitive comparison with Product.CoreName. When no model database is set, the
    /// argument is null and the result is false.
    /// </summary>
    public static bool ModelIsCore => 
        Product.CoreName.Equals(modelDatabaseSettings?.Name, StringComparison.OrdinalIgnoreCase);
        
    public static bool UserIsCore => 
        Product.CoreName.Equals(userDatabaseSettings?.Name, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// An empty value clears the model database instead of throwing.
    /// </summary>
    public static void InitModelDatabase(string nameHost)
    {
        if (string.IsNullOrEmpty(nameHost))
        {
            modelDatabaseSettings = null;

            return;
        }
            
        modelDatabaseSettings = new DatabaseSettings(nameHost);
    }

    public static void InitUserDatabase(string nameHost)
    {
        if (string.IsNullOrEmpty(nameHost))
        {
            userDatabaseSettings = null;

            return;
        }

        userDatabaseSettings = new DatabaseSettings(nameHost);
    }

    /// <summary>
    /// The model database is assigned before the user database is checked, so when the user value
    /// is empty the exception leaves the model database already set.
    /// </summary>
    public static void InitDatabases(string modelNameHost, string userNameHost)
    {
        InitModelDatabase(modelNameHost);

        if (modelDatabaseSettings == null)
        {
            throw new Exception("model database cannot be empty");
        }

        InitUserDatabase(userNameHost);

        if (userDatabaseSettings == null)
        {
            throw new Exception("user database cannot be empty");
        }
    }

    public static void InitModelDatabase(DatabaseSettings model) => 
        modelDatabaseSettings = model;

    public static void InitUserDatabase(DatabaseSettings user) =>
        userDatabaseSettings = user;

    /// <summary>
    /// Assigns both without validation; null values are accepted.
    /// </summary>
    public static void InitDatabases(DatabaseSettings model, DatabaseSettings user)
    {
        modelDatabaseSettings = model;
        userDatabaseSettings = user;
    }
        
    public static void LogInformation()
    {
        var sb = new StringBuilder();
        sb.AppendLine("** database settings ***************************************");
        sb.AppendLine(@$"model database: {ModelDatabase}");
        sb.AppendLine(@$"user database : {UserDatabase}");
        sb.AppendLine("************************************************************");
            
        Log.Information("database settings", sb);
    }

    /// <summary>
    /// With a file, the result is just "Data Source=&lt;path&gt;;". Otherwise the pairs are Server,
    /// Database, then either User Id and Password (only when both are non-empty) or
    /// Trusted_Connection, then MultipleActiveResultSets and Connection Timeout. For example,
    /// Sales@srv01 without credentials gives "Server=srv01; Database=Sales;
    /// Trusted_Connection=True; MultipleActiveResultSets=True; Connection Timeout=5;".
    /// </summary>
    private string buildConnectionString(string name = null)
    {
        var result = new StringBuilder();

        if (!string.IsNullOrEmpty(File))
        {
            appendIfGiven(result, @"Data Source", File);

            return result.ToString();
        }

        appendIfGiven(result, @"Server", Host);
        appendIfGiven(result, @"Database", name ?? Name);

        if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
        {
            append(result, @"User Id", Username);
            append(result, @"Password", quoteValue(Password));
        }
        else
        {
            append(result, @"Trusted_Connection", Trusted);
        }

        appendIfGiven(result, @"MultipleActiveResultSets", MultipleActiveResultSets);
        appendIfGiven(result, @"Connection Timeout", ConnectionTimeout);

        return result.ToString();
    }

    /// <summary>
    /// Wraps the value in double quotes and doubles any embedded quote, so ab"c becomes "ab""c".
    /// This keeps ';' or '=' inside a password from splitting the pair.
    /// </summary>
    private static string quoteValue(string value)
    {
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    private void appendIfGiven(StringBuilder s, string name, string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        append(s, name, value);
    }

    /// <summary>
    /// Separates pairs with a space after the first one, and every pair ends with ';'.
    /// </summary>
    private static void append(StringBuilder s, string name, string value)
    {
        if (s.Length > 0)
        {
            s.Append(" ");
        }

        s.Append($"{name}={value};");
    }
 
    /// <summary>
    /// Returns null for an empty path or a missing file; otherwise it returns the local last write
    /// time.
    /// </summary>
    private static DateTime? getFileTimestamp(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return null;
        }

        if (!System.IO.File.Exists(filePath))
        {
            return null;
        }

        var file = new FileInfo(filePath);
        return file.LastWriteTime;
    }

    /// <summary>
    /// The suffixes are checked in this order and only the first match is removed,
    /// case-sensitively. For example, "X.Service.Test" gives "X.Service".
    /// </summary>
    private static string removeSuffix(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return name;
        }

        if (name.EndsWith(@".Test"))
        {
            return name.Substring(0, name.Length - @".Test".Length);
        }

        if (name.EndsWith(@".Blazor"))
        {
            return name.Substring(0, name.Length - @".Blazor".Length);
        }

        if (name.EndsWith(@".Service"))
        {
            return name.Substring(0, name.Length - @".Service".Length);
        }

        return name;
    }

    public static string[] CoreTableNames =
    {
        @"Entity",
        @"Attribute",
        @"FormView",
        @"FormViewWidget",
        @"TableView",
        @"TableViewColumn",
        @"UserEntryPoint"
    };
        
    public static string Owner = @"dbo";
    /// <summary>
    /// Process-wide state shared by all static members; it is replaced by the Init methods.
    /// </summary>
    private static DatabaseSettings modelDatabaseSettings;
    private static DatabaseSettings userDatabaseSettings;

    /// <summary>
    /// Cache for ConnectionString; it stays null until the first call.
    /// </summary>
    private string connectionString;
}
