using System;
using System.IO;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Tests.CharisObjects;

namespace de.ixvivia.Tests.SolutionManager
{
    /// <summary>
    /// A new SolutionManager user database (CharisDatabase), bootstrapped
    /// from the service's model database (009 Properties.Resources.modelDatabaseFile). The host
    /// commands (cmd.exe, appcmd) are the stand-ins of stubs/WindowsCommands, put first on PATH;
    /// appcmd keeps its pools in the temp folder. The settings are static: a test class using this
    /// belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class SolutionManagerDatabase : CharisDatabase
    {
        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public SolutionManagerDatabase() : base("de.ixvivia.SolutionManager", de.ixvivia.SolutionManager.Service.Updater.Properties.Resources.modelDatabaseFile, false)
        {
            var stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/WindowsCommands"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("APPCMD_STATE", Path.Combine(Folder, "apppools"));
            Bootstrapper.CheckUserDatabase();
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("APPCMD_STATE", null);
            base.Dispose();
        }
    }
}
