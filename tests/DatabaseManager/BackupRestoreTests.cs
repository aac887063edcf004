/*
 * Tests the steps around creating and restoring backups. These tests check that parameters are
 * prepared with a file name, source and target credentials and a guessed target database, that the
 * options exclude each other, and that a failing export or import is reported with a fixed
 * message.
 */
using System;
using System.IO;
using de.ixvivia.DatabaseManager.Core;
using de.ixvivia.DatabaseManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.DatabaseManager
{
    // The export and import themselves need a SQL Server (DacFx): here they fail, and the rules
    // around them are tested.
    [Collection("CharisConf")]
    public class BackupRestoreTests
    {
        [Fact]
        public void ManualBackupNamesTheFileTakesSourceAndTargetCredentialsAndReportsAFailedExport()
        {
            using var db = new DatabaseManagerDatabase();
            // A password the connection string can't hold makes the export fail at once (DacFx
            // retries an unreachable server for minutes).
            var quelle = db.Instanz("127.0.0.1", "SQLEXPRESS", "sa", "se;cret");
            var ziel = db.Instanz("127.0.0.1", "TEST", "admin", "pw");
            // A database named Kunden on the source instance.
            var kunden = db.Name(quelle, "Kunden");
            var parameter = ParameterFürDatenbanksicherungErstellen.NewObject();
            var gui = Gui.Create();

            // Preparing fills in the file name and the source instance's credentials.
            kunden.SicherungErstellen_PrepareParameter(gui, parameter);
            parameter.ImportierenIn = ziel;

            // The name is the database name, an underscore, the date, an underscore and a
            // six-digit time, with the .bacpac extension.
            Assert.Matches(@"^Kunden_\d{4}-\d\d-\d\d_\d{6}\.bacpac$", parameter.Dateiname);
            Assert.Equal("sa", parameter.ZugangsdatenQuelle.Benutzername);
            // Setting the target instance makes its credentials the target credentials.
            Assert.Equal("admin", parameter.ZugangsdatenZiel.Benutzername);
            parameter.AlleDatenbanken = true;
            // Choosing all databases clears the single-database option and the file name, so only
            // one of the two modes is active at a time.
            Assert.Equal((false, null), (parameter.NurSelektierteDatenbank, parameter.Dateiname));
            parameter.NurSelektierteDatenbank = true;
            // The export's own error is replaced by a fixed message that asks whether the user is
            // a SysAdmin.
            var e = Assert.Throws<Exception>(() => kunden.SicherungErstellen(gui, parameter));
            Assert.Equal("Sicherung konnte nicht erstellt werden. Ist der verwendete Benutzer ein SysAdmin?", e.Message);
        }

        [Fact]
        public void RestoreListsTheBacpacFilesGuessesTheTargetAndReportsAFailedImport()
        {
            using var db = new DatabaseManagerDatabase();
            var instanz = db.Instanz("127.0.0.1", "SQLEXPRESS", "sa", "se;cret");
            var shop = db.Name(instanz, "Shop");
            db.Name(instanz, "Lager");
            // The backup folder lies directly under the user's documents folder. A GUID file name
            // keeps the test file from clashing with real backups.
            var datei = Path.Combine(Database.AssureBacPacFolder(), $"Test{Guid.NewGuid():N}.bacpac");
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar, datei);
            // An empty file is enough for it to appear in the list of backups.
            File.WriteAllText(datei, "");
            try
            {
                var parameter = ParameterFürVonSicherungWiederherstellen.NewObject();
                var gui = Gui.Create();

                shop.VonSicherungWiederherstellen_PrepareParameter(gui, parameter);

                // The target name defaults to the selected database, and the credentials come from
                // its instance.
                Assert.Equal("Shop", parameter.Zieldatenbankname);
                Assert.Equal("sa", parameter.Zugangsdaten.Benutzername);
                // The list holds file names without their folder.
                Assert.Contains(Path.GetFileName(datei), parameter.GetMöglicheDateinamen());
                parameter.Dateiname = "Lager_2025-01-31_142500.bacpac";
                // The target name is the part of the file name in front of the date stamp, with or
                // without the time that follows it.
                Assert.Equal("Lager", parameter.Zieldatenbankname);
                parameter.Dateiname = "Kunden.Archiv_2025-01-31.bacpac";
                // Dots in the database name are kept; the name is not cut at the first dot.
                Assert.Equal("Kunden.Archiv", parameter.Zieldatenbankname);
                // A failing import is reported with the same kind of fixed message.
                var e = Assert.Throws<Exception>(() => shop.VonSicherungWiederherstellen(gui, parameter));
                Assert.Equal("Datenbank konnte nicht wiederhergestellt werden. Ist der verwendete Benutzer ein SysAdmin?", e.Message);
            }
            finally
            {
                // Removes the test file from the documents folder even when an assertion fails.
                File.Delete(datei);
            }
        }
    }
}
