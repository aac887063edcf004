/*
 * Checks the scheduled backup run Datenbanksicherung.FälligeSichern against five jobs that differ
 * in one condition each. The jobs differ by server, by last run and interval, by time of day, and
 * by whether the target folder exists. Each job's folder is filled with three dated old backups
 * before the run. The run's log is captured to a file, and afterwards the folders, the log lines
 * and the stored last-run stamp show which jobs were thinned, exported and stamped. No SQL Server
 * is reachable, so every export fails, and the test also shows what a failed export leaves behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.DatabaseManager.Objects.Objects;
using Serilog;
using Xunit;

namespace de.ixvivia.Tests.DatabaseManager
{
    [Collection("CharisConf")]
    public class ScheduledBackupTests
    {
        // What was logged while act ran, through a file sink as the bootstrapper configures it.
        private static string logged(Action act)
        {
            // A new Guid per call gives every capture its own file, so text from an earlier
            // capture can't be read back.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            // Verbose keeps every level, so the error lines the assertions count are never
            // filtered out.
            Serilog.Log.Logger = new LoggerConfiguration().MinimumLevel.Verbose()
                .WriteTo.File(file, outputTemplate: Logging.OutputTemplate).CreateLogger();
            act();
            // Closing the logger flushes the file sink and lets go of the file, which must happen
            // before it is read and deleted.
            Serilog.Log.CloseAndFlush();
            var text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        // A target folder holding old1..old3.bacpac, created in that order.
        private static string folderWithOldBackups(DatabaseManagerDatabase db, string name)
        {
            var folder = Directory.CreateDirectory(Path.Combine(db.Folder, name)).FullName;
            foreach (var file in new[] { "old1", "old2", "old3" })
            {
                File.WriteAllText(Path.Combine(folder, file + ".bacpac"), file);
                // The pause gives each file a later write time than the one before, so old1 is
                // surely the oldest when the run decides which backups to drop.
                Thread.Sleep(20);
            }
            return folder;
        }

        /// <summary>
        /// Sorted by name, so an assertion doesn't depend on the order the file system lists them
        /// in.
        /// </summary>
        private static string[] files(string folder) => Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(x => x).ToArray();

        private static Datenbanksicherung job(Datenbankname datenbank, Server server, string folder, DateTime? last = null, int? tage = null, TimeSpan? nach = null)
        {
            var job = Datenbanksicherung.NewObject();
            job.OwnerDatenbankname = datenbank;
            job.AufServer = server;
            job.Aktiv = true;
            // A zero Nach makes the job due from midnight on, so only the interval and last run
            // decide.
            job.Nach = nach ?? TimeSpan.Zero;
            job.Zielverzeichnis = folder;
            // With three old files and a limit of two, a run that thins the folder has to remove
            // exactly one.
            job.MaximaleAnzahlDateienImZielverzeichnis = 2;
            // A null last run means the job has never run and is due at once.
            job.LetzteAutomatischeSicherungAm = last;
            job.WriteToDatabase(true);
            job.Wiederholungsintervall.Tage = tage;
            job.Zugangsdaten.Benutzername = "sa";
            // No SQL Server here, and DacFx retries an unreachable one for minutes: a password the
            // connection string can't hold makes the export fail at once.
            job.Zugangsdaten.Passwort = "se;cret";
            job.WriteToDatabase(true);
            return job;
        }

        [Fact]
        public void DueJobOfThisServerThinsItsFolderExportsAndStaysDueWhenTheExportFails()
        {
            using var db = new DatabaseManagerDatabase();
            var server = Server.NewObject();
            server.Hostname = Environment.MachineName;
            server.WriteToDatabase(true);
            var otherServer = Server.NewObject();
            otherServer.Hostname = "other-host";
            otherServer.WriteToDatabase(true);
            var datenbank = db.Name(db.Instanz("127.0.0.1", "SQLEXPRESS", null, null), "Kunden");
            var due = job(datenbank, server, folderWithOldBackups(db, "due"));
            // A target folder that doesn't exist yet is made by the first run.
            var fresh = job(datenbank, server, Path.Combine(db.Folder, "fresh"));
            var notDue = job(datenbank, server, folderWithOldBackups(db, "notDue"), DateTime.Now.AddHours(-1), tage: 1);
            // Its interval has passed, but it is due only from the time of day Nach on.
            var late = job(datenbank, server, folderWithOldBackups(db, "late"), DateTime.Now.AddDays(-1), tage: 1, nach: new TimeSpan(23, 59, 59));
            var elsewhere = job(datenbank, otherServer, folderWithOldBackups(db, "elsewhere"));

            // The job list is read from the database, so every job above was written before this
            // call.
            var log = logged(Datenbanksicherung.FälligeSichern);

            // old1, the oldest, is gone and no new backup was added because the export failed.
            Assert.Equal(new[] { "old2.bacpac", "old3.bacpac" }, files(due.Zielverzeichnis));
            Assert.Matches(@"Kunden_\d{4}-\d\d-\d\d_\d{6}\.bacpac", log);
            Assert.Contains(Path.Combine(due.Zielverzeichnis, "Kunden_"), log);
            Assert.Contains(Path.Combine(fresh.Zielverzeichnis, "Kunden_"), log);
            // Splitting on the text gives one more piece than there are matches, so 3 pieces mean
            // 2 errors, from the due and the fresh job.
            Assert.Equal(2, log.Split("[Error] error while creating backup of").Length - 1);
            // The stamp stays null after the failed export, so the job is still due on the next
            // run.
            Assert.Null(Database.Fetch1Row(DatabaseSettings.UserDatabase.ConnectionString(), $"select LetzteAutomatischeSicherungAm from Datenbanksicherung where Id={due.Id}")["LetzteAutomatischeSicherungAm"]);
            Assert.Equal(3, files(notDue.Zielverzeichnis).Length);
            Assert.Equal(3, files(elsewhere.Zielverzeichnis).Length);
            Assert.Equal(3, files(late.Zielverzeichnis).Length);
        }
    }
}
