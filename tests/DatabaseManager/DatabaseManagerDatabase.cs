using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.DatabaseManager.Objects.Objects;

namespace de.ixvivia.Tests.DatabaseManager
{
    /// <summary>
    /// A new DatabaseManager user database (SQLite, temp folder, deleted by Dispose), bootstrapped
    /// from the service's model database (011 Properties.Resources.modelDatabaseFile). The settings
    /// are static: a test class using this belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class DatabaseManagerDatabase : IDisposable
    {
        public const string ProductName = "de.ixvivia.DatabaseManager";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "databasemanager-" + Guid.NewGuid().ToString("N"));

        public DatabaseManagerDatabase()
        {
            Directory.CreateDirectory(Folder);
            Product.Name = ProductName;
            var model = Path.Combine(Folder, ProductName + ".sqlite3");
            File.WriteAllBytes(model, de.ixvivia.DatabaseManager.Service.Sichern.Properties.Resources.modelDatabaseFile);
            RuntimeSettings.ApplyModelDatabaseSettings(ProductName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(Folder, "user.sqlite3")));
            Bootstrapper.CheckUserDatabase();
        }

        public Datenbankinstanz Instanz(string servername, string instanzname, string benutzername, string passwort)
        {
            var instanz = Datenbankinstanz.NewObject();
            instanz.Servername = servername;
            instanz.Instanzname = instanzname;
            instanz.Benutzername = benutzername;
            instanz.Passwort = passwort;
            instanz.WriteToDatabase(true);
            return instanz;
        }

        public Datenbankname Name(Datenbankinstanz instanz, string name)
        {
            var datenbankname = Datenbankname.NewObject();
            datenbankname.Datenbankinstanz = instanz;
            datenbankname.Name = name;
            datenbankname.WriteToDatabase(true);
            return datenbankname;
        }

        public void Dispose()
        {
            DatabaseSettings.InitDatabases((DatabaseSettings)null, null);
            Product.Name = null;
            Directory.Delete(Folder, true);
        }
    }
}
