/*
 * Covers runtime settings. The embedded model database is written to a temporary file whose bytes
 * must match the embedded ones, and it is applied together with a user database. The quiet and
 * batch modes are also checked: quiet mode skips the Fullname update and the Amended event
 * entirely, while batch mode nests and raises Amended only at the outermost stop.
 */
using System.IO;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class RuntimeSettingsTests
    {
        [Fact]
        public void EmbeddedModelIsWrittenToATempFileAndAppliedWithTheUserDatabase()
        {
            using var db = new CharisDatabase(bootstrap: false);
            // Both database settings are reset first, so the apply calls start from nothing.
            DatabaseSettings.InitDatabases((DatabaseSettings)null, null);

            RuntimeSettings.ApplyModelDatabaseSettings(CharisDatabase.ModelDatabaseFile);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(db.UserDatabaseFile));

            Assert.True(RuntimeSettings.IsInitialized);
            Assert.Equal(CharisDatabase.ProductName, DatabaseSettings.ModelDatabase.Name);
            Assert.StartsWith(Path.GetTempPath(), DatabaseSettings.ModelDatabase.File);
            Assert.Equal(CharisDatabase.ModelDatabaseFile, File.ReadAllBytes(DatabaseSettings.ModelDatabase.File));
            // The entities are read from the temporary copy, which shows the written file is
            // usable as the model database.
            Assert.Equal(54, Bootstrapper.GetEntities(DatabaseSettings.ModelDatabase).Count);
            Assert.Equal(db.UserDatabaseFile, DatabaseSettings.UserDatabase.File);
        }

        [Fact]
        public void QuietModeSkipsChangeHandlersAndBatchModeDefersAmendedToTheOutermostStop()
        {
            using var db = new CharisDatabase();
            var user = User.NewObject();
            using var amended = new ManualResetEventSlim();
            user.Amended += (_, _) => amended.Set();

            RuntimeSettings.StartQuietMode();
            user.UserName = "quiet";
            RuntimeSettings.StopQuietMode();
            // Fullname stays null because the change handler that fills it did not run in quiet
            // mode.
            Assert.Null(user.Fullname);
            Assert.False(amended.IsSet);

            RuntimeSettings.StartBatchMode();
            RuntimeSettings.StartBatchMode();
            user.UserName = "batch";
            RuntimeSettings.StopBatchMode();
            Assert.Equal("batch", user.Fullname);
            // After the inner stop Fullname is already updated, but Amended is still held back,
            // and waiting 300 ms shows it has not fired.
            Assert.False(amended.Wait(300));
            RuntimeSettings.StopBatchMode();
            // The outer stop releases the event, and the test waits up to five seconds for it
            // instead of checking at once.
            Assert.True(amended.Wait(5000));
        }
    }
}
