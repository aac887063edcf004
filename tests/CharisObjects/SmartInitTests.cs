using System;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using Xunit;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class SmartInitTests
    {
        [Fact]
        public void CredentialsFromTheServerGiveABootstrappedSqliteUserDatabaseValidatedOnTheNextStart()
        {
            using var db = new CharisDatabase(bootstrap: false);
            using var server = new CredentialServerProcess(db.Folder);
            try
            {
                RuntimeSettings.ApplyModelDatabaseSettings(CharisDatabase.ModelDatabaseFile);
                RuntimeSettings.SmartInit(CredentialServerProcess.ApplicationKey);

                Assert.Equal(server.UserDatabaseFile, DatabaseSettings.UserDatabase.File);
                Assert.Contains("User", Database.ExistingTables(DatabaseSettings.UserDatabase));
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(db.Folder, "logs")));

                // the second start finds the database validated: a table dropped now stays away
                Database.ExecuteNonQuery("drop table [User]");
                RuntimeSettings.SmartInit(CredentialServerProcess.ApplicationKey);
                Assert.DoesNotContain("User", Database.ExistingTables(DatabaseSettings.UserDatabase));

                // an application the server doesn't know gets no team password
                var exception = Assert.Throws<Exception>(() => RuntimeSettings.SmartInit(Guid.NewGuid().ToString()));
                Assert.StartsWith("runtime environment cannot be initialized - user database not configured", exception.Message);
            }
            finally
            {
                RuntimeSettings.ApplicationKey = null;
                Serilog.Log.CloseAndFlush();
            }
        }
    }
}
