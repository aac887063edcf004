using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.FirewallManager.Objects.Objects;

namespace de.ixvivia.Tests.FirewallManager
{
    /// <summary>
    /// A new FirewallManager user database (SQLite, temp folder, deleted by Dispose). FirewallManager
    /// has no service: its model database is the test assembly's Charis model with 005's
    /// Model/firewallmanager-model.sql (embedded in the test assembly) run on it. netsh.exe is the
    /// stand-in of stubs/Netsh, put first on PATH, writing its calls to NetshLog. This machine's
    /// Server row comes first (Id 1: VerwaltungVonFirewallregeln keeps the current server for the
    /// process). The settings are static: a test class using this belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class FirewallManagerDatabase : IDisposable
    {
        public const string ProductName = "de.ixvivia.FirewallManager";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "firewallmanager-" + Guid.NewGuid().ToString("N"));

        public readonly Server Server;

        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public FirewallManagerDatabase()
        {
            Directory.CreateDirectory(Folder);
            var stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/Netsh"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("NETSH_LOG", NetshLog);
            Product.Name = ProductName;
            var model = Path.Combine(Folder, ProductName + ".sqlite3");
            File.WriteAllBytes(model, de.ixvivia.Tests.CharisObjects.CharisDatabase.ModelDatabaseFile);
            using (var script = new StreamReader(typeof(FirewallManagerDatabase).Assembly.GetManifestResourceStream("firewallmanager-model.sql")))
            {
                Database.ExecuteNonQuery(new DatabaseSettings(model).ConnectionString(), script.ReadToEnd(), "firewallmanager-model.sql");
            }
            RuntimeSettings.ApplyModelDatabaseSettings(ProductName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(Folder, "user.sqlite3")));
            Bootstrapper.CheckUserDatabase();
            Server = Server.NewObject();
            Server.Hostname = Environment.MachineName;
            Server.WriteToDatabase(true);
        }

        public string NetshLog => Path.Combine(Folder, "netsh.log");

        /// <summary>The netsh calls so far, one a line.</summary>
        public string[] NetshCalls => File.Exists(NetshLog) ? File.ReadAllLines(NetshLog) : Array.Empty<string>();

        public void Dispose()
        {
            DatabaseSettings.InitDatabases((DatabaseSettings)null, null);
            Product.Name = null;
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("NETSH_LOG", null);
            Directory.Delete(Folder, true);
        }
    }
}
