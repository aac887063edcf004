using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// Charis pointed at its own model database (016's Model/charis-model.sql, built and embedded by
    /// ModelDatabase.targets as a service embeds its model) and at a new SQLite user database, both
    /// in a temp folder of their own, which Dispose deletes. A product's fixture hands in its own
    /// name and model database. The settings are static: a test class using this belongs to
    /// [Collection("CharisConf")].
    /// </summary>
    public class CharisDatabase : IDisposable
    {
        public const string ProductName = "de.ixvivia.Charis";

        private readonly string productName;

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "charis-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// With bootstrap the user database is brought in line with the model
        /// (Bootstrapper.CheckUserDatabase), else it is left empty.
        /// </summary>
        public CharisDatabase(bool bootstrap = true) : this(ProductName, ModelDatabaseFile, bootstrap)
        {
        }

        protected CharisDatabase(string productName, byte[] modelDatabaseFile, bool bootstrap = true)
        {
            this.productName = productName;
            Directory.CreateDirectory(Folder);
            Product.Name = productName;
            var model = Path.Combine(Folder, "model.sqlite3");
            File.WriteAllBytes(model, modelDatabaseFile);
            RuntimeSettings.ApplyModelDatabaseSettings(productName, model);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(UserDatabaseFile));
            if (bootstrap)
            {
                Bootstrapper.CheckUserDatabase();
            }
        }

        /// <summary>The SQLite model database as embedded (a fresh copy on each call).</summary>
        public static byte[] ModelDatabaseFile
        {
            get
            {
                using var stream = typeof(CharisDatabase).Assembly.GetManifestResourceStream("modelDatabaseFile");
                using var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        /// <summary>Named after the solution, as SourceCodeSettings.SolutionName reads it.</summary>
        public string UserDatabaseFile => Path.Combine(Folder, productName + ".sqlite3");

        public DatabaseSettings Model => DatabaseSettings.ModelDatabase;

        public DatabaseSettings User => DatabaseSettings.UserDatabase;

        public virtual void Dispose()
        {
            DatabaseSettings.InitDatabases((DatabaseSettings)null, null);
            Product.Name = null;
            Directory.Delete(Folder, true);
        }
    }
}
