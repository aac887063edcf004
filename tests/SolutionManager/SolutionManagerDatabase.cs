using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;

namespace de.ixvivia.Tests.SolutionManager
{
    /// <summary>
    /// A new SolutionManager user database (SQLite, temp folder, deleted by Dispose), bootstrapped
    /// from the service's model database (009 Properties.Resources.modelDatabaseFile). The host
    /// commands (cmd.exe, appcmd) are the stand-ins of stubs/WindowsCommands, put first on PATH;
    /// appcmd keeps its pools in the temp folder. The settings are static: a test class using this
    /// belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class SolutionManagerDatabase : IDisposable
    {
        public const string ProductName = "de.ixvivia.SolutionManager";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "solutionmanager-" + Guid.NewGuid().ToString("N"));

        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public SolutionManagerDatabase()
        {
            Directory.CreateDirectory(Folder);
            var stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/WindowsCommands"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("APPCMD_STATE", Path.Combine(Folder, "apppools"));
            Product.Name = ProductName;
            var model = Path.Combine(Folder, ProductName + ".sqlite3");
            File.WriteAllBytes(model, de.ixvivia.SolutionManager.Service.Updater.Properties.Resources.modelDatabaseFile);
            RuntimeSettings.ApplyModelDatabaseSettings(ProductName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(Folder, "user.sqlite3")));
            Bootstrapper.CheckUserDatabase();
        }

        public void Dispose()
        {
            DatabaseSettings.InitDatabases((DatabaseSettings)null, null);
            Product.Name = null;
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("APPCMD_STATE", null);
            Directory.Delete(Folder, true);
        }
    }
}
