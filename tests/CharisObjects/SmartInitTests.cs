/*
 * Tests startup initialization against a credentials server process started in the test database's
 * folder. SmartInit with an application key fetches credentials and points the user database at
 * the SQLite file they name. It then bootstraps that file and fills the log folder. A second start
 * finds the database already validated, and a wrong team password fails with a fixed message.
 * Passwords, keys and solution names containing characters reserved in URLs still reach the server
 * intact. Each test starts without a bootstrapped database. In finally, it clears the static
 * ApplicationKey and closes the Serilog logger so the next test starts without them.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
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
                // Only the model database settings are applied beforehand; SmartInit must find the
                // user database from the key alone.
                RuntimeSettings.ApplyModelDatabaseSettings(CharisDatabase.ModelDatabaseFile);
                // The file must not exist yet, so the checks that follow show SmartInit creating
                // and bootstrapping it.
                Assert.False(File.Exists(server.UserDatabaseFile));
                RuntimeSettings.SmartInit(CredentialServerProcess.ApplicationKey);

                Assert.Equal(server.UserDatabaseFile, DatabaseSettings.UserDatabase.File);
                Assert.Contains("User", Database.ExistingTables(DatabaseSettings.UserDatabase));
                // The log folder comes from the application's ConfigValues, so files there show
                // those values were applied.
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(db.Folder, "logs")));

                // the second start finds the database validated: a table dropped now stays away
                Database.ExecuteNonQuery("drop table [User]");
                RuntimeSettings.SmartInit(CredentialServerProcess.ApplicationKey);
                Assert.DoesNotContain("User", Database.ExistingTables(DatabaseSettings.UserDatabase));

                // Assert.Throws requires exactly Exception, not a subclass, and the message is
                // compared in full.
                var exception = Assert.Throws<Exception>(() => RuntimeSettings.SmartInit(CredentialServerProcess.WrongTeamPasswordApplicationKey));
                Assert.Equal("runtime environment cannot be initialized - error while retrieving credentials (more details in log; invalid team password?) - try updating team password by invoking main application", exception.Message);
            }
            finally
            {
                RuntimeSettings.ApplicationKey = null;
                Serilog.Log.CloseAndFlush();
            }
        }

        [Fact]
        public void TeamPasswordWithCharactersReservedInUrlsUnlocksTheCredentials()
        {
            using var db = new CharisDatabase(bootstrap: false);
            using var server = new CredentialServerProcess(db.Folder);
            var settings = Path.Combine(db.Folder, "credentials.json");
            // Replace changes every occurrence: the server's TeamPassword and the ConfigValues
            // copy alike. Both therefore hold a password whose &, + and # would split or cut a URL
            // query if sent unescaped.
            File.WriteAllText(settings, File.ReadAllText(settings).Replace(CredentialServerProcess.TeamPassword, "team&pass+word#1"));
            // an application key and a solution name with such characters are known to the server as well
            var known = JsonNode.Parse(File.ReadAllText(settings));
            // DeepClone is needed because a JsonNode that already has a parent cannot be added
            // under a second key.
            known["Applications"]["sales&service+1"] = known["Applications"][CredentialServerProcess.ApplicationKey].DeepClone();
            known["Solutions"] = new JsonObject { ["Sales & Service #1"] = "5d0e2b7a-3c4f-4a1b-9e8d-7f6a5b4c3d2e" };
            File.WriteAllText(settings, known.ToJsonString());
            try
            {
                RuntimeSettings.ApplyModelDatabaseSettings(CharisDatabase.ModelDatabaseFile);
                RuntimeSettings.SmartInit(CredentialServerProcess.ApplicationKey);

                Assert.Equal(server.UserDatabaseFile, DatabaseSettings.UserDatabase.File);
                Assert.NotNull(RuntimeSettings.RetrieveUseCases("sales&service+1", "team&pass+word#1"));
                // The key with reserved characters carries a copy of the first application, so its
                // credentials name the same database file.
                Assert.Equal(server.UserDatabaseFile, RuntimeSettings.RetrieveCredentials("sales&service+1", "team&pass+word#1", "Prod")?.Database);
                Assert.Equal("5d0e2b7a-3c4f-4a1b-9e8d-7f6a5b4c3d2e", RuntimeSettings.GetSolutionLoid("Sales & Service #1"));
            }
            finally
            {
                RuntimeSettings.ApplicationKey = null;
                Serilog.Log.CloseAndFlush();
            }
        }
    }
}
