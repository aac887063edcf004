/*
 * Checks that built application packages are installed into their folders on the right server. A
 * local helper builds a zipped web application, splits the zip into 700-byte chunk documents and
 * attaches them to a deployment whose target folder holds an old file. After the database is
 * bootstrapped again, the scheduled update installs only this machine's deployment, replacing the
 * folder's content. The other deployment is installed through its GUI action. A text file in the
 * database folder lists the application pools with their state, and it must read the same before
 * and after.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.SolutionManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.SolutionManager
{
    [Collection("CharisConf")]
    public class InstallTests
    {
        [Fact]
        public void BuiltPackagesLandInTheirApplicationFolders()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, _) = Gui.Create();
            // Each line holds a pool name and its state separated by a tab; the last check expects
            // exactly this text again after installing.
            File.WriteAllText(Path.Combine(db.Folder, "apppools"), "Shop\tStarted\nLager\tStarted\n");
            var programm = new byte[5000];
            // A fixed seed gives the same bytes on every run, and 5000 random bytes keep the zip
            // larger than one 700-byte chunk, so it spans several parts.
            new Random(1).NextBytes(programm);

            var hier = Server.NewObject(); // this machine
            hier.WriteToDatabase(true);
            var anderer = Server.NewObject();
            // A different host name keeps this deployment out of the scheduled update below.
            anderer.Hostname = "anderer-server";
            anderer.WriteToDatabase(true);
            var shop = bereitstellung(db, hier, "Shop", programm);
            var lager = bereitstellung(db, anderer, "Lager", programm);
            // A new version bootstraps the database again: the types keep the ids the deployments hold.
            Database.ExecuteNonQuery("delete from [DatabaseProperty]");
            Bootstrapper.CheckUserDatabase();

            // The service's run installs what waits for this machine only.
            Anwendungsbereitstellung.Aktualisieren();
            Assert.Equal(programm, File.ReadAllBytes(Path.Combine(shop.PfadDerAnwendung, "bin", "app.dll")));
            // The old file is gone, so installing replaces the folder's content rather than
            // copying over it.
            Assert.False(File.Exists(Path.Combine(shop.PfadDerAnwendung, "alt.txt")));
            Assert.NotNull(Anwendungsbereitstellung.ObjectById(shop.Id).AnwendungspaketInstalliertAm);
            // The other server's deployment is untouched: it has no install time, and its old file
            // is still there.
            Assert.Null(Anwendungsbereitstellung.ObjectById(lager.Id).AnwendungspaketInstalliertAm);
            Assert.True(File.Exists(Path.Combine(lager.PfadDerAnwendung, "alt.txt")));

            lager.AnwendungspaketInstallieren(admin);
            Assert.Equal(programm, File.ReadAllBytes(Path.Combine(lager.PfadDerAnwendung, "bin", "app.dll")));
            Assert.NotNull(Anwendungsbereitstellung.ObjectById(lager.Id).AnwendungspaketInstalliertAm);
            // The pools were stopped for the copy and run again.
            Assert.Equal("Shop\tStarted\nLager\tStarted\n", File.ReadAllText(Path.Combine(db.Folder, "apppools")));
        }

        /// <summary>
        /// A built web application: its zipped files stored as chunk documents the way a build
        /// stores them (name.000, name.001, …), its folder holding an old file.
        /// </summary>
        private static Anwendungsbereitstellung bereitstellung(SolutionManagerDatabase db, Server server, string pool, byte[] programm)
        {
            // Source folder, zip and target all lie under the database folder and are named after
            // the pool, so the two deployments don't collide.
            var quelle = Path.Combine(db.Folder, pool + "-quelle");
            Directory.CreateDirectory(Path.Combine(quelle, "bin"));
            File.WriteAllBytes(Path.Combine(quelle, "bin", "app.dll"), programm);
            var zip = Path.Combine(db.Folder, pool + ".zip");
            ZipFile.CreateFromDirectory(quelle, zip);
            var ziel = Path.Combine(db.Folder, pool);
            Directory.CreateDirectory(ziel);
            File.WriteAllText(Path.Combine(ziel, "alt.txt"), "alt");

            var b = Anwendungsbereitstellung.NewObject();
            b.Server = server;
            b.Anwendungstyp = AnwendungstypBase.WebAnwendung;
            b.NameDesAnwendungspools = pool;
            b.PfadDerAnwendung = ziel;
            b.AnwendungspaketErstelltAm = DateTime.Now;
            b.WriteToDatabase(true);
            var bytes = File.ReadAllBytes(zip);
            var teile = Path.Combine(db.Folder, pool + "-teile");
            var paket = Guid.NewGuid().ToString("N"); // the parts pass through the temp folder under their name
            Directory.CreateDirectory(teile);
            // Worked number: a 1500-byte zip gives parts at offsets 0, 700 and 1400, the last
            // holding 100 bytes; the condition i * 700 < length stops before an empty part.
            for (var i = 0; i * 700 < bytes.Length; i++)
            {
                // Three-digit suffixes keep the parts in order when they are sorted by name.
                var teil = Path.Combine(teile, $"{paket}.{i:000}");
                File.WriteAllBytes(teil, bytes.Skip(i * 700).Take(700).ToArray());
                var dokument = Dokument.NewObject();
                dokument.Anwendungsbereitstellung = b;
                dokument.Bezeichnung = Path.GetFileName(teil);
                // The document's content is taken from the part file at this path.
                dokument.v_Datei.ValueAsFilePath = teil;
                dokument.WriteToDatabase(true);
            }
            return b;
        }
    }
}
